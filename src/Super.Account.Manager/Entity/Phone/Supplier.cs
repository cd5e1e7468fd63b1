/*
 * Maps rows of the Phone.Supplier table through LINQ to SQL: a generated key, a name of up to 75
 * characters and audit fields, with Status kept only in memory.
 */
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Phone
{
    [Table(Name = "Phone.Supplier")]
    public class Supplier
    {
        [Column(Name = "SupplierID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int SupplierID { get; set; }
        [Column(Name = "Name", DbType = "NVarChar(75) NOT NULL", CanBeNull = false)]
        public string Name { get; set; }
        [Column(Name = "CreatedBy", DbType = "Int NOT NULL", CanBeNull = false)]
        public int CreatedBy { get; set; }
        /// <summary>
        /// These NOT NULL DateTime audit columns must be set before insert, because
        /// default(DateTime) falls below the lowest value SQL Server's datetime type accepts.
        /// </summary>
        [Column(Name = "CreatedDate", DbType = "DateTime NOT NULL", CanBeNull = false)]
        public System.DateTime CreatedDate { get; set; }
        [Column(Name = "ModifiedBy", DbType = "Int NOT NULL", CanBeNull = false)]
        public int ModifiedBy { get; set; }
        [Column(Name = "ModifiedDate", DbType = "DateTime NOT NULL", CanBeNull = false)]
        public System.DateTime ModifiedDate { get; set; }
        public string Status { get; set; }
    }    
}
