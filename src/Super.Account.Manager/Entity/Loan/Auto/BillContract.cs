/*
 * Maps one loan contract row of the Loan.BillContract table for LINQ to SQL, binding each property
 * to the column named in its Column attribute. The properties are bare field wrappers with no
 * validation, defaults or change events, so the caller must fill the strings and dates, including
 * the audit fields, before SubmitChanges. The contract refers to its bill header only through the
 * BillHdrID integer, with no declared association.
 */
using System;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Loan.Auto
{
    /// <summary>
    /// Зээлийн Гэрээ
    /// </summary>
    [Table(Name = "Loan.BillContract")]
    public class BillContract
    {
        /// <summary>
        /// Identity primary key. It is left out of the INSERT, and AutoSync.OnInsert writes the
        /// database-generated value back here once the insert succeeds.
        /// </summary>
        private int _BillContractID;
        [Column(Name = "BillContractID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int BillContractID
        {
            get { return this._BillContractID; }
            set { this._BillContractID = value; }
        }


        private int _BillHdrID;
        [Column(Name = "BillHdrID", DbType = "Int  NOT NULL", CanBeNull = false)]
        public int BillHdrID
        {
            get { return this._BillHdrID; }
            set { this._BillHdrID = value; }
        }


        /// <summary>
        /// ContractDate must be assigned before saving, because the default DateTime.MinValue (year
        /// 1) lies outside the SQL Server datetime range, which starts in 1753.
        /// </summary>
        private DateTime _ContractDate;
        [Column(Name = "ContractDate", DbType = "DateTime NOT NULL", CanBeNull = false)]
        public DateTime ContractDate
        {
            get { return this._ContractDate; }
            set { this._ContractDate = value; }
        }


        /// <summary>
        /// Money columns use numeric(24, 2), which allows at most 22 digits before the point and 2
        /// after. An amount such as 1500.125 is stored as 1500.13 when SQL Server converts it to
        /// the column type.
        /// </summary>
        private decimal _LoanAmount;
        [Column(Name = "LoanAmount", DbType = "numeric(24, 2)  NOT NULL", CanBeNull = false)]
        public decimal LoanAmount
        {
            get { return this._LoanAmount; }
            set { this._LoanAmount = value; }
        }

        private decimal _AddedLoanAmount;
        [Column(Name = "AddedLoanAmount", DbType = "numeric(24, 2)  NOT NULL", CanBeNull = false)]
        public decimal AddedLoanAmount
        {
            get { return this._AddedLoanAmount; }
            set { this._AddedLoanAmount = value; }
        }


        /// <summary>
        /// Loan term in months, held as an int. This class does not check its range, so zero or
        /// negative values pass through the mapping unchanged.
        /// </summary>
        private int _DurationMonth;
        [Column(Name = "DurationMonth", DbType = "Int NOT NULL", CanBeNull = false)]
        public int DurationMonth
        {
            get { return this._DurationMonth; }
            set { this._DurationMonth = value; }
        }


        /// <summary>
        /// Payment frequency and rate day are stored as strings of up to 10 characters. This class
        /// neither parses nor restricts their values.
        /// </summary>
        private string _PaymentFrequency;
        [Column(Name = "PaymentFrequency", DbType = "NVarChar(10)  NOT NULL", CanBeNull = false)]
        public string PaymentFrequency
        {
            get { return this._PaymentFrequency; }
            set { this._PaymentFrequency = value; }
        }


        private decimal _ConstAmount;
        [Column(Name = "ConstAmount", DbType = "numeric(24, 2)  NOT NULL", CanBeNull = false)]
        public decimal ConstAmount
        {
            get { return this._ConstAmount; }
            set { this._ConstAmount = value; }
        }


        /// <summary>
        /// Month count stored as set; nothing here relates it to DurationMonth.
        /// </summary>
        private int _OnlyGiveRateMonth;
        [Column(Name = "OnlyGiveRateMonth", DbType = "Int NOT NULL", CanBeNull = false)]
        public int OnlyGiveRateMonth
        {
            get { return this._OnlyGiveRateMonth; }
            set { this._OnlyGiveRateMonth = value; }
        }


        private string _RateDay;
        [Column(Name = "RateDay", DbType = "NVarChar(10)  NOT NULL", CanBeNull = false)]
        public string RateDay
        {
            get { return this._RateDay; }
            set { this._RateDay = value; }
        }


        private decimal _MonthGiveAmount;
        [Column(Name = "MonthGiveAmount", DbType = "numeric(24, 2)  NOT NULL", CanBeNull = false)]
        public decimal MonthGiveAmount
        {
            get { return this._MonthGiveAmount; }
            set { this._MonthGiveAmount = value; }
        }

        /// <summary>
        /// These flags are text columns of up to 10 characters rather than bit columns, and the
        /// class does not interpret them.
        /// </summary>
        private string _IsBankCalculation;
        [Column(Name = "IsBankCalculation", DbType = "NVarChar(10)  NOT NULL", CanBeNull = false)]
        public string IsBankCalculation
        {
            get { return this._IsBankCalculation; }
            set { this._IsBankCalculation = value; }
        }


        private string _IsAmountRound;
        [Column(Name = "IsAmountRound", DbType = "NVarChar(10)  NOT NULL", CanBeNull = false)]
        public string IsAmountRound
        {
            get { return this._IsAmountRound; }
            set { this._IsAmountRound = value; }
        }


        /// <summary>
        /// The only column in this class that may be null. Both CanBeNull and the column type allow
        /// NULL, so leaving it unset stores NULL instead of failing on insert.
        /// </summary>
        private string _IsMonthLastDay;
        [Column(Name = "IsMonthLastDay", DbType = "NVarChar(10) NULL", CanBeNull = true)]
        public string IsMonthLastDay
        {
            get { return this._IsMonthLastDay; }
            set { this._IsMonthLastDay = value; }
        }

       

        /// <summary>
        /// The column name TranId differs in letter case from the property. The mapping uses the
        /// Name value, so the property can be renamed without touching the table.
        /// </summary>
        private int _TranID;
        [Column(Name = "TranId", DbType = "Int NOT NULL", CanBeNull = false)]
        public int TranID
        {
            get { return this._TranID; }
            set { this._TranID = value; }
        }



        private int _CreatedBy;
        [Column(Name = "CreatedBy", DbType = "Int NOT NULL", CanBeNull = false)]
        public int CreatedBy
        {
            get { return this._CreatedBy; }
            set { this._CreatedBy = value; }
        }



        /// <summary>
        /// CreatedDate and ModifiedDate start at DateTime.MinValue, below the 1753 lower bound of
        /// the SQL Server datetime type, so an insert with either left unset fails.
        /// </summary>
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
