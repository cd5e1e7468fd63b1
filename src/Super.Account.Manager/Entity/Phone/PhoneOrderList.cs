/*
 * Maps rows of the Phone.PhoneOrderList table through LINQ to SQL. Each row ties an OrderID and a
 * SupplierID to a quantity and two amounts, plus audit fields. Status, File and FileName have no
 * Column attribute, so they are never read from or written to the table.
 */
using System;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Phone
{
    [Table(Name = "Phone.PhoneOrderList")]
    public class PhoneOrderList
    {
        [Column(Name = "OrderListID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int OrderListID { get; set; }
        [Column(Name = "OrderID", DbType = "Int NOT NULL", CanBeNull = false)]
        public int OrderID { get; set; }
        /// <summary>
        /// Integer matching Supplier.SupplierID. No association is mapped, so the supplier must be
        /// looked up separately.
        /// </summary>
        [Column(Name = "SupplierID", DbType = "Int NOT NULL", CanBeNull = false)]
        public int SupplierID { get; set; }
        [Column(Name = "Qty", DbType = "Int NOT NULL", CanBeNull = false)]
        public int Qty { get; set; }
        /// <summary>
        /// Decimal(24,2) keeps two decimal places, so a value such as 10.005 is not stored as
        /// given; the same holds for Amount.
        /// </summary>
        [Column(Name = "AmountFcy", DbType = "Decimal(24,2) NOT NULL", CanBeNull = false)]
        public decimal AmountFcy { get; set; }
        [Column(Name = "Amount", DbType = "Decimal(24,2) NOT NULL", CanBeNull = false)]
        public decimal Amount { get; set; }
        [Column(Name = "CreatedBy", DbType = "Int NOT NULL", CanBeNull = false)]
        public int CreatedBy { get; set; }
        [Column(Name = "CreatedDate", DbType = "DateTime NOT NULL", CanBeNull = false)]
        public System.DateTime CreatedDate { get; set; }
        [Column(Name = "ModifiedBy", DbType = "Int NOT NULL", CanBeNull = false)]
        public int ModifiedBy { get; set; }
        [Column(Name = "ModifiedDate", DbType = "DateTime NOT NULL", CanBeNull = false)]
        public System.DateTime ModifiedDate { get; set; }
        public string Status { get; set; }
        public PhoneOrderFile File { get; set; }
        public string FileName { get; set; }
    }
}
