/*
 * Maps one car row of the Loan.BillCar table for LINQ to SQL, binding each property to the column
 * named in its Column attribute. Every property is a plain get/set over its backing field, with no
 * validation or change notification, so LINQ to SQL detects edits by comparing against the values
 * it captured when the row was loaded. The car is tied to a bill header only through the BillHdrId
 * integer; no association attribute is declared, so any query that needs the header must join on
 * that value itself.
 */
using System;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Loan.Auto
{
    /// <summary>
    /// Автомашины в накладной
    /// </summary>
    [Table(Name = "Loan.BillCar")]
    public class BillCar
    {
        /// <summary>
        /// Identity key generated by the database. IsDbGenerated keeps it out of the INSERT, and
        /// AutoSync.OnInsert copies the generated value back into this field after SubmitChanges,
        /// so any value set before insert is not stored.
        /// </summary>
        private int _BillCarId;
        [Column(Name = "BillCarId", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int BillCarId
        {
            get { return this._BillCarId; }
            set { this._BillCarId = value; }
        }


        /// <summary>
        /// Header id held as a non-nullable int. An unset value stays 0 rather than null, so the
        /// NOT NULL constraint cannot catch a car that was never given a header.
        /// </summary>
        private int _BillHdrId;
        [Column(Name = "BillHdrId", DbType = "Int  NOT NULL", CanBeNull = false)]
        public int BillHdrId
        {
            get { return this._BillHdrId; }
            set { this._BillHdrId = value; }
        }


        /// <summary>
        /// Declared NVarChar(20) NOT NULL, so the string must be set before insert. Motor and VIN
        /// carry the same 20-character limit.
        /// </summary>
        private string _CarNo;
        [Column(Name = "CarNo", DbType = "NVarChar(20)  NOT NULL", CanBeNull = false)]
        public string CarNo
        {
            get { return this._CarNo; }
            set { this._CarNo = value; }
        }

        private int _AutoTypeId;
        [Column(Name = "AutoTypeId", DbType = "Int NOT NULL", CanBeNull = false)]
        public int AutoTypeId
        {
            get { return this._AutoTypeId; }
            set { this._AutoTypeId = value; }
        }


        private string _ManufacturerId;
        [Column(Name = "ManufacturerId", DbType = "NVarChar(50)  NOT NULL", CanBeNull = false)]
        public string ManufacturerId
        {
            get { return this._ManufacturerId; }
            set { this._ManufacturerId = value; }
        }


        private string _AutoMarkId;
        [Column(Name = "AutoMarkId", DbType = "NVarChar(50)  NOT NULL", CanBeNull = false)]
        public string AutoMarkId
        {
            get { return this._AutoMarkId; }
            set { this._AutoMarkId = value; }
        }


        private string _Motor;
        [Column(Name = "Motor", DbType = "NVarChar(20)  NOT NULL", CanBeNull = false)]
        public string Motor
        {
            get { return this._Motor; }
            set { this._Motor = value; }
        }


        private int _BuildYear;
        [Column(Name = "BuildYear", DbType = "Int NOT NULL", CanBeNull = false)]
        public int BuildYear
        {
            get { return this._BuildYear; }
            set { this._BuildYear = value; }
        }

        /// <summary>
        /// An unset DateTime stays at DateTime.MinValue (year 1), which is below the start of the
        /// SQL Server datetime range in 1753. ImportedDate, CreatedDate and ModifiedDate must
        /// therefore each be assigned before the row is written.
        /// </summary>
        private DateTime _ImportedDate;
        [Column(Name = "ImportedDate", DbType = "DateTime NOT NULL", CanBeNull = false)]
        public DateTime ImportedDate
        {
            get { return this._ImportedDate; }
            set { this._ImportedDate = value; }
        }

        private string _VIN;
        [Column(Name = "VIN", DbType = "NVarChar(20)  NOT NULL", CanBeNull = false)]
        public string VIN
        {
            get { return this._VIN; }
            set { this._VIN = value; }
        }


        private int _ColorId;
        [Column(Name = "ColorId", DbType = "Int NOT NULL", CanBeNull = false)]
        public int ColorId
        {
            get { return this._ColorId; }
            set { this._ColorId = value; }
        }


        /// <summary>
        /// Control, Khrop and Fuel are free strings capped at 10 characters by the mapping. This
        /// class stores them without giving them any meaning.
        /// </summary>
        private string _Control;
        [Column(Name = "Control", DbType = "NVarChar(10)  NOT NULL", CanBeNull = false)]
        public string Control
        {
            get { return this._Control; }
            set { this._Control = value; }
        }


        private string _Khrop;
        [Column(Name = "Khrop", DbType = "NVarChar(10)  NOT NULL", CanBeNull = false)]
        public string Khrop
        {
            get { return this._Khrop; }
            set { this._Khrop = value; }
        }

        private string _Fuel;
        [Column(Name = "Fuel", DbType = "NVarChar(10)  NOT NULL", CanBeNull = false)]
        public string Fuel
        {
            get { return this._Fuel; }
            set { this._Fuel = value; }
        }


        /// <summary>
        /// CarInfo and CarDetail allow up to 200 characters each and, like every string column in
        /// this class, are declared non-null.
        /// </summary>
        private string _CarInfo;
        [Column(Name = "CarInfo", DbType = "NVarChar(200)  NOT NULL", CanBeNull = false)]
        public string CarInfo
        {
            get { return this._CarInfo; }
            set { this._CarInfo = value; }
        }


        private string _CarDetail;
        [Column(Name = "CarDetail", DbType = "NVarChar(200)  NOT NULL", CanBeNull = false)]
        public string CarDetail
        {
            get { return this._CarDetail; }
            set { this._CarDetail = value; }
        }

        /// <summary>
        /// Nothing in this class fills the audit columns, so the code that saves the entity must
        /// set the user ids and dates itself.
        /// </summary>
        private int _CreatedBy;
        [Column(Name = "CreatedBy", DbType = "Int NOT NULL", CanBeNull = false)]
        public int CreatedBy
        {
            get { return this._CreatedBy; }
            set { this._CreatedBy = value; }
        }



        private DateTime _CreatedDate;
        [Column(Name = "CreatedDate", DbType = "Datetime  NOT NULL", CanBeNull = false)]
        public DateTime CreatedDate
        {
            get { return this._CreatedDate; }
            set { this._CreatedDate = value; }
        }

        private int _ModifiedBy;
        [Column(Name = "ModifiedBy", DbType = "Int NOT  NULL", CanBeNull = false)]
        public int ModifiedBy
        {
            get { return this._ModifiedBy; }
            set { this._ModifiedBy = value; }
        }

        private DateTime _ModifiedDate;
        [Column(Name = "ModifiedDate", DbType = "DateTime NOT NULL", CanBeNull = false)]
        public DateTime ModifiedDate
        {
            get { return this._ModifiedDate; }
            set { this._ModifiedDate = value; }
        }
    }
}
