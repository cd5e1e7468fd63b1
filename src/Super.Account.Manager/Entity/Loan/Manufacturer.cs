/*
 * Maps Loan.Manufacturer rows for LINQ to SQL as an identifier, a name and a view order.
 */
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Loan
{
    [Table(Name = "Loan.Manufacturer")]
    public class Manufacturer
    {
        /// <summary>
        /// The string Id maps to the ID column and is the sole primary key, which LINQ to SQL uses
        /// to track each object.
        /// </summary>
        [Column(DbType = "NVarchar(10) ", IsPrimaryKey = true, Name = "ID")]
        public string Id
        {
            get;
            set;
        }

        [Column(DbType = "NVarchar(10) ", Name = "Name")]
        public string Name
        {
            get;
            set;
        }

        [Column(DbType = "Int ", Name = "ViewOrder")]
        public int ViewOrder
        {
            get;
            set;
        }
    }
}
