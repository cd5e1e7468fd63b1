/*
 * Maps one row of the Phone.OrderPaymentInfo table through LINQ to SQL attribute mapping. It keeps
 * the Payment* values (date, percent, rate, amounts) next to the matching Paid* values, each in
 * its own column. Only properties with a Column attribute are saved, so Status and PaidPercent
 * stay in memory. Objects of this type are the items held in PhoneOrderCostInfo.PaymentInfos.
 * OrderID and OrderCostInfoID are plain integer columns with no Association attribute, so no
 * related object is loaded through them.
 */
namespace Super.Account.Manager.Entity.Phone {
    using System.Data.Linq.Mapping;
    using System;
    using System.Runtime.CompilerServices;
    
    
    [Table(Name="Phone.OrderPaymentInfo")]
    public class PhoneOrderPaymentInfo {
        
        private int _OrderPaymentInfoID;
        
        private int _OrderID;
        
        private int _OrderCostInfoID;
        
        private System.DateTime _PaymentDate;
        
        private int _PaymentPercent;
        
        private string _CurrencyName;
        
        private decimal _CurrencyRate;
        
        private decimal _PaymentAmountFcy;
        
        private decimal _PaymentAmount;
        
        private System.DateTime _PaidDate;
        
        private decimal _PaidRate;
        
        private decimal _PaidAmountFcy;
        
        private decimal _PaidAmount;
        
        private int _CreatedBy;
        
        private System.DateTime _CreatedDate;
        
        private int _ModifiedBy;
        
        private System.DateTime _ModifiedDate;
        
        private string _Status;

        private int _PaidPercent;

        /// <summary>
        /// Every field keeps its type default here. Callers must therefore set the NOT NULL
        /// columns, including both dates and CurrencyName, before insert.
        /// </summary>
        public PhoneOrderPaymentInfo() {
        }
        
        /// <summary>
        /// This is the identity key. The database generates it on insert, and AutoSync.OnInsert
        /// writes it back into this property after SubmitChanges.
        /// </summary>
        [Column(Name="OrderPaymentInfoID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int OrderPaymentInfoID {
            get {
                return this._OrderPaymentInfoID;
            }

            set {
                this._OrderPaymentInfoID = value;
            }
        }
        
        [Column(Name="OrderID", DbType="Int NOT NULL", CanBeNull=false)]
        public int OrderID {
            get {
                return this._OrderID;
            }

            set {
                this._OrderID = value;
            }
        }
        
        /// <summary>
        /// Nothing in this class adds the object to a PhoneOrderCostInfo's PaymentInfos list.
        /// Keeping this value and that list in step is up to the code that loads or builds them.
        /// </summary>
        [Column(Name="OrderCostInfoID", DbType="Int NOT NULL", CanBeNull=false)]
        public int OrderCostInfoID {
            get {
                return this._OrderCostInfoID;
            }

            set {
                this._OrderCostInfoID = value;
            }
        }
        
        [Column(Name="PaymentDate", DbType="DateTime NOT NULL", CanBeNull=false)]
        public System.DateTime PaymentDate {
            get {
                return this._PaymentDate;
            }

            set {
                this._PaymentDate = value;
            }
        }
        
        /// <summary>
        /// This property is mapped here as Int NOT NULL, while the same-named property on
        /// PhoneOrderCostInfo is unmapped. It holds whole numbers only, so a fractional percentage
        /// must be rounded before it is stored.
        /// </summary>
        [Column(Name="PaymentPercent", DbType="Int NOT NULL", CanBeNull=false)]
        public int PaymentPercent {
            get {
                return this._PaymentPercent;
            }

            set {
                this._PaymentPercent = value;
            }
        }
        
        /// <summary>
        /// The column is Nvarchar(10) NOT NULL, so a null value or one longer than 10 characters is
        /// rejected by the database on insert.
        /// </summary>
        [Column(Name="CurrencyName", DbType="Nvarchar(10) NOT NULL", CanBeNull=false)]
        public string CurrencyName {
            get {
                return this._CurrencyName;
            }

            set {
                this._CurrencyName = value;
            }
        }
        
        /// <summary>
        /// The rate is stored with two decimal places like the amounts. For example, a rate of
        /// 1.2345 is kept as 1.23 after a round trip, and any amount later recomputed from it
        /// shifts accordingly.
        /// </summary>
        [Column(Name="CurrencyRate", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
        public decimal CurrencyRate {
            get {
                return this._CurrencyRate;
            }

            set {
                this._CurrencyRate = value;
            }
        }
        
        [Column(Name="PaymentAmountFcy", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
        public decimal PaymentAmountFcy {
            get {
                return this._PaymentAmountFcy;
            }

            set {
                this._PaymentAmountFcy = value;
            }
        }
        
        [Column(Name="PaymentAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
        public decimal PaymentAmount {
            get {
                return this._PaymentAmount;
            }

            set {
                this._PaymentAmount = value;
            }
        }
        
        /// <summary>
        /// PaidDate is NOT NULL as well, so it needs a value before insert even while the Paid*
        /// amounts are still zero. If left unset, DateTime.MinValue is below the SQL Server
        /// DateTime range and the row is rejected.
        /// </summary>
        [Column(Name="PaidDate", DbType="DateTime NOT NULL", CanBeNull=false)]
        public System.DateTime PaidDate {
            get {
                return this._PaidDate;
            }

            set {
                this._PaidDate = value;
            }
        }
        
        /// <summary>
        /// PaidRate is kept separate from CurrencyRate, so the Paid* amounts can rest on a
        /// different rate than the Payment* amounts. Nothing here computes either amount from its
        /// rate.
        /// </summary>
        [Column(Name="PaidRate", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
        public decimal PaidRate {
            get {
                return this._PaidRate;
            }

            set {
                this._PaidRate = value;
            }
        }
        
        [Column(Name="PaidAmountFcy", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
        public decimal PaidAmountFcy {
            get {
                return this._PaidAmountFcy;
            }

            set {
                this._PaidAmountFcy = value;
            }
        }
        
        [Column(Name="PaidAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
        public decimal PaidAmount {
            get {
                return this._PaidAmount;
            }

            set {
                this._PaidAmount = value;
            }
        }
        
        [Column(Name="CreatedBy", DbType="Int NOT NULL", CanBeNull=false)]
        public int CreatedBy {
            get {
                return this._CreatedBy;
            }

            set {
                this._CreatedBy = value;
            }
        }
        
        [Column(Name="CreatedDate", DbType="DateTime NOT NULL", CanBeNull=false)]
        public System.DateTime CreatedDate {
            get {
                return this._CreatedDate;
            }

            set {
                this._CreatedDate = value;
            }
        }
        
        [Column(Name="ModifiedBy", DbType="Int NOT NULL", CanBeNull=false)]
        public int ModifiedBy {
            get {
                return this._ModifiedBy;
            }

            set {
                this._ModifiedBy = value;
            }
        }
        
        [Column(Name="ModifiedDate", DbType="DateTime NOT NULL", CanBeNull=false)]
        public System.DateTime ModifiedDate {
            get {
                return this._ModifiedDate;
            }

            set {
                this._ModifiedDate = value;
            }
        }

        /// <summary>
        /// This property is unmapped, like PaidPercent below. Neither value is saved, and on
        /// objects loaded from the database they read null and 0 until assigned.
        /// </summary>
        public string Status {
            get {
                return this._Status;
            }

            set {
                this._Status = value;
            }
        }

        public int PaidPercent {
            get {
                return this._PaidPercent;
            }

            set {
                this._PaidPercent = value;
            }
        }
    }
}
