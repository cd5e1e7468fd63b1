/*
 * Maps one row of the Phone.PhoneOrderCostInfo table to an object through LINQ to SQL attribute
 * mapping. Each property with a Column attribute is read from and written to the column of that
 * name. Status, PaymentPercent, CostTypeName and PaymentInfos have no Column attribute, so they
 * exist only in memory. The class holds values and does no arithmetic: amounts, paid amounts and
 * the rate sit side by side, and none is derived from another.
 */
namespace Super.Account.Manager.Entity.Phone {
    using System.Data.Linq.Mapping;
    using System;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    
    
    [Table(Name="Phone.PhoneOrderCostInfo")]
    public class PhoneOrderCostInfo {
        
        private int _CostInfoID;
        
        private int _OrderID;
        
        private string _CostTypeId;
        
        private string _CurrencyName;
        
        private decimal _CurrencyRate;
        
        private decimal _AmountFcy;
        
        private decimal _Amount;
        
        private decimal _PaidAmountFcy;
        
        private decimal _PaidAmount;
        
        private int _CreatedBy;
        
        private System.DateTime _CreatedDate;
        
        private int _ModifiedBy;
        
        private System.DateTime _ModifiedDate;

        private string _strStatus;

        private int _PaymentPercent;

        /// <summary>
        /// A BindingList is used so that bound controls receive ListChanged notices when payment
        /// rows are added or removed.
        /// </summary>
        private BindingList<PhoneOrderPaymentInfo> _PaymentInfos;

        /// <summary>
        /// The list is created here so PaymentInfos is non-null on every new instance. Only an
        /// explicit assignment of null can make it null.
        /// </summary>
        public PhoneOrderCostInfo() {
            this._PaymentInfos = new BindingList<PhoneOrderPaymentInfo>();
        }
        
        /// <summary>
        /// This is the identity key. The database assigns it on insert, and AutoSync.OnInsert
        /// copies the generated value back into this property after SubmitChanges, so any value set
        /// beforehand is not the one stored.
        /// </summary>
        [Column(Name="CostInfoID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int CostInfoID {
            get {
                return this._CostInfoID;
            }

            set {
                this._CostInfoID = value;
            }
        }
        
        /// <summary>
        /// This is a plain integer column with no Association attribute, so no related order object
        /// is loaded through it.
        /// </summary>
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
        /// The value must be non-null and at most 15 characters before insert, because the column
        /// is Nvarchar(15) NOT NULL. It also drives CostTypeName.
        /// </summary>
        [Column(Name="CostTypeID", DbType="Nvarchar(15) NOT NULL", CanBeNull=false)]
        public string CostTypeID {
            get {
                return this._CostTypeId;
            }

            set {
                this._CostTypeId = value;
            }
        }
        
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
        /// All money and rate columns are Decimal(24,2), so the database keeps two decimal places
        /// for each value.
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
        
        [Column(Name="AmountFcy", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
        public decimal AmountFcy {
            get {
                return this._AmountFcy;
            }

            set {
                this._AmountFcy = value;
            }
        }
        
        [Column(Name="Amount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
        public decimal Amount {
            get {
                return this._Amount;
            }

            set {
                this._Amount = value;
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
        
        /// <summary>
        /// If left unset, this is DateTime.MinValue, which lies before the earliest value the SQL
        /// Server DateTime type accepts. It must therefore be set before insert, and the same holds
        /// for ModifiedDate.
        /// </summary>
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
        /// This property is not mapped to a column. Its value is lost on save, and it reads null on
        /// every object loaded from the database until code assigns it.
        /// </summary>
        public string Status {
            get {
                return this._strStatus;
            }

            set {
                this._strStatus = value;
            }
        }

        /// <summary>
        /// This property is also unmapped, unlike the PaymentPercent column of
        /// PhoneOrderPaymentInfo, and it reads 0 until assigned.
        /// </summary>
        public int PaymentPercent {
            get {
                return this._PaymentPercent;
            }

            set {
                this._PaymentPercent = value;
            }
        }

        /// <summary>
        /// The display text is recomputed from CostTypeID on each read. The match is exact and
        /// case-sensitive, so "cost_type_1" or an ID with trailing spaces falls to default. A null
        /// CostTypeID also falls to default and yields an empty string rather than an exception.
        /// </summary>
        public string CostTypeName {
            get {
                switch (this.CostTypeID) {
                    case "COST_TYPE_1":
                        return "Cost type 1";
                    case "COST_TYPE_2":
                        return "Cost type 2";
                    case "COST_TYPE_3":
                        return "Cost type 3";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Assigning a new list discards the one made in the constructor. The mapping never fills
        /// either list, so the code that loads payment rows must add them itself.
        /// </summary>
        public BindingList<PhoneOrderPaymentInfo> PaymentInfos {
            get {
                return this._PaymentInfos;
            }

            set {
                this._PaymentInfos = value;
            }
        }
    }
}
