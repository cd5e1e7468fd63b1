/*
 * Plain LINQ to SQL mapping of the Phone.Cargo table with auto-properties over private fields;
 * unlike Account it raises no change notifications, so change tracking for these rows cannot rely
 * on events from this class.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Phone
{
    [Table(Name = "Phone.Cargo")]
    public class Cargo
    {
        int _CargoID;

        /// <summary>
        /// Columns name the mapped properties and give no Storage field, so LINQ to SQL reads and
        /// writes through these accessors; the database-generated identity is written back after
        /// insert.
        /// </summary>
        [Column(Name = "CargoID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int CargoID
        {
            get => this._CargoID;
            set => _CargoID = value;
        }

        string _Name;

        /// <summary>
        /// Name, Phone, BankAccount and Address map to non-nullable columns, so each must be set
        /// before the row is inserted.
        /// </summary>
        [Column(Name = "Name", DbType = "NVarChar(75) NOT NULL", CanBeNull = false)]
        public string Name
        {
            get => this._Name;
            set => _Name = value;
        }
        string _Phone;
        [Column(Name = "Phone", DbType = "NVarChar(75) NOT NULL", CanBeNull = false)]
        public string Phone
        {
            get => this._Phone;
            set => this._Phone = value;
        }
        string _BankAccount;
        [Column(Name = "BankAccount", DbType = "NVarChar(150) NOT NULL", CanBeNull = false)]
        public string BankAccount
        {
            get => this._BankAccount;
            set => this._BankAccount = value;
        }
        string _Address;
        [Column(Name = "Address", DbType = "NVarChar(75) NOT NULL", CanBeNull = false)]
        public string Address
        {
            get => this._Address;
            set => _Address = value;
        }
        /// <summary>
        /// Audit columns are all NOT NULL; CreatedDate and ModifiedDate must be assigned before
        /// insert, since the default DateTime value, year 1, is below the SQL Server datetime
        /// minimum of 1753.
        /// </summary>
        int _CreatedBy;
        [Column(Name = "CreatedBy", DbType = "Int NOT NULL", CanBeNull = false)]
        public int CreatedBy
        {
            get => this._CreatedBy;
            set => this._CreatedBy = value;
        }
        DateTime _CreatedDate;
        [Column(Name = "CreatedDate", DbType = "DateTime NOT NULL", CanBeNull = false)]
        public DateTime CreatedDate
        {
            get => this._CreatedDate;
            set => this._CreatedDate = value;
        }
        int _ModifiedBy;
        [Column(Name = "ModifiedBy", DbType = "Int NOT NULL", CanBeNull = false)]
        public int ModifiedBy
        {
            get => this._ModifiedBy;
            set => this._ModifiedBy = value;
        }
        DateTime _ModifiedDate;
        [Column(Name = "ModifiedDate", DbType = "DateTime NOT NULL", CanBeNull = false)]
        public DateTime ModifiedDate
        {
            get => this._ModifiedDate;
            set => this._ModifiedDate = value;
        }

        /// <summary>
        /// Status carries no Column attribute, so it is never loaded from or saved to Phone.Cargo
        /// and holds only what code assigns to it.
        /// </summary>
        string _Status;
        public string Status { get => this._Status; set => _Status = value; }
    }
}
