/*
 * Maps one row of the Loan.DailyInfo table as a LINQ to SQL entity, keyed by a date and holding
 * money amounts, loan counters, close-day flags and audit columns. Every property setter follows
 * the same path: it compares the incoming value with its backing field and, only when they differ,
 * calls SendPropertyChanging, writes the field, then calls SendPropertyChanged with the property's
 * name. A DataContext that tracks this object relies on the changing notification arriving before
 * the write, so it can keep the original values for building an update. The two protected helpers
 * at the end are the only places the events are raised.
 */
namespace Super.Account.Manager
{
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// The table mapping pairs with each ColumnAttribute's Storage setting, which lets LINQ to SQL
	/// read and write the private fields directly when loading rows, so setters and their events
	/// are not run during materialization.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Loan.DailyInfo")]
	public class DailyInfo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single shared instance with an empty property name is reused for every
		/// PropertyChanging raise, avoiding an allocation per set; listeners therefore cannot learn
		/// from these arguments which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backs the primary key, mapped to a SQL Date column, so only the calendar day is kept and
		/// any time of day set here is not stored; at most one row exists per day.
		/// </summary>
		private System.DateTime _DailyInfoID;
		
		/// <summary>
		/// This and the other decimal fields map to Decimal(24,2) NOT NULL columns, which hold two
		/// fractional digits, so amounts with finer precision cannot be stored exactly.
		/// </summary>
		private decimal _BeginBalance;
		
		private decimal _CashAmount;
		
		private decimal _GiveLoanAmount;
		
		private decimal _AddLoanAmount;
		
		private decimal _OtherOutcomeAmount;
		
		private decimal _PaidLoanAmount;
		
		private decimal _ExtendLoanAmount;
		
		private decimal _GoodsIncomeAmount;
		
		private decimal _OtherIncomeAmount;
		
		private decimal _LoanIncomeAmount;
		
		/// <summary>
		/// Counter fields map to Int NOT NULL columns and start at 0 on a new instance until
		/// assigned.
		/// </summary>
		private int _WarningLoanCount;
		
		private int _WarningLoanContactedCount;
		
		private int _LossLoanCount;
		
		private int _DeadLoanCount;
		
		private int _MustPaidLoanCount;
		
		private int _MustPaidLoanCountPayment;
		
		private int _PaidLoanCount;
		
		private int _ExtendLoanCount;
		
		private int _GoodSaleCount;
		
		private int _CreateLoanCount;
		
		private int _AddedLoanCount;
		
		private int _RegisterCount;
		
		private int _NoRegisterCount;
		
		private int _GoodSaleRegisterCount;
		
		/// <summary>
		/// The two flag fields map to Char(1) NOT NULL columns; a new instance holds '\0' in both
		/// until a value is assigned.
		/// </summary>
		private char _IsCloseDay;
		
		private char _IsReClose;
		
		/// <summary>
		/// The only nullable column in the mapping; a new instance holds null here, which is saved
		/// as NULL, and the column accepts up to 500 characters.
		/// </summary>
		private string _CloseNote;

		/// <summary>
		/// Audit fields: two user identifiers as ints and two timestamps mapped to SQL DateTime
		/// columns.
		/// </summary>
		private int _CreatedBy;

		private System.DateTime _CreatedDate;

		private int _ModifiedBy;

		private System.DateTime _ModifiedDate;

		/// <summary>
		/// Raised before a field changes, always with the shared empty-name arguments.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		/// <summary>
		/// Raised after a field changes, carrying the name of the property that changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Leaves every field at its default: DateTime.MinValue for the three dates, 0 for numbers,
		/// '\0' for flags and null for the note. CreatedDate and ModifiedDate must be set before an
		/// insert, because DateTime.MinValue lies before the earliest value the SQL DateTime type
		/// accepts.
		/// </summary>
		public DailyInfo()
		{
		}
		/// <summary>
		/// IsPrimaryKey makes this the identity LINQ to SQL uses to find the row for updates and
		/// deletes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DailyInfoID", DbType="Date NOT NULL", IsPrimaryKey=true)]
		public System.DateTime DailyInfoID
		{
			get
			{
				return this._DailyInfoID;
			}
			set
			{
				// The equality guard means assigning the current value raises no events and marks
				// nothing as changed.
				if ((this._DailyInfoID != value))
				{
					// Changing is signalled before the write so a tracker can still read the old
					// value; swapping these two lines would make it record the new value as the
					// original.
					this.SendPropertyChanging();
					this._DailyInfoID = value;
					// The string passed must match the property name exactly, since binding
					// listeners look properties up by this name.
					this.SendPropertyChanged("DailyInfoID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BeginBalance", DbType="Decimal(24,2) NOT NULL")]
		public decimal BeginBalance
		{
			get
			{
				return this._BeginBalance;
			}
			set
			{
				// Decimal equality ignores scale, so assigning 1.00m over a stored 1.0m counts as
				// no change and raises nothing, even though the two values print differently.
				if ((this._BeginBalance != value))
				{
					this.SendPropertyChanging();
					this._BeginBalance = value;
					this.SendPropertyChanged("BeginBalance");
				}
			}
		}
		
		/// <summary>
		/// Same setter pattern as BeginBalance; only the field, column and property name differ.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal CashAmount
		{
			get
			{
				return this._CashAmount;
			}
			set
			{
				if ((this._CashAmount != value))
				{
					this.SendPropertyChanging();
					this._CashAmount = value;
					this.SendPropertyChanged("CashAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GiveLoanAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal GiveLoanAmount
		{
			get
			{
				return this._GiveLoanAmount;
			}
			set
			{
				if ((this._GiveLoanAmount != value))
				{
					this.SendPropertyChanging();
					this._GiveLoanAmount = value;
					this.SendPropertyChanged("GiveLoanAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AddLoanAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal AddLoanAmount
		{
			get
			{
				return this._AddLoanAmount;
			}
			set
			{
				if ((this._AddLoanAmount != value))
				{
					this.SendPropertyChanging();
					this._AddLoanAmount = value;
					this.SendPropertyChanged("AddLoanAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OtherOutcomeAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal OtherOutcomeAmount
		{
			get
			{
				return this._OtherOutcomeAmount;
			}
			set
			{
				if ((this._OtherOutcomeAmount != value))
				{
					this.SendPropertyChanging();
					this._OtherOutcomeAmount = value;
					this.SendPropertyChanged("OtherOutcomeAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaidLoanAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal PaidLoanAmount
		{
			get
			{
				return this._PaidLoanAmount;
			}
			set
			{
				if ((this._PaidLoanAmount != value))
				{
					this.SendPropertyChanging();
					this._PaidLoanAmount = value;
					this.SendPropertyChanged("PaidLoanAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendLoanAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal ExtendLoanAmount
		{
			get
			{
				return this._ExtendLoanAmount;
			}
			set
			{
				if ((this._ExtendLoanAmount != value))
				{
					this.SendPropertyChanging();
					this._ExtendLoanAmount = value;
					this.SendPropertyChanged("ExtendLoanAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GoodsIncomeAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal GoodsIncomeAmount
		{
			get
			{
				return this._GoodsIncomeAmount;
			}
			set
			{
				if ((this._GoodsIncomeAmount != value))
				{
					this.SendPropertyChanging();
					this._GoodsIncomeAmount = value;
					this.SendPropertyChanged("GoodsIncomeAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OtherIncomeAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal OtherIncomeAmount
		{
			get
			{
				return this._OtherIncomeAmount;
			}
			set
			{
				if ((this._OtherIncomeAmount != value))
				{
					this.SendPropertyChanging();
					this._OtherIncomeAmount = value;
					this.SendPropertyChanged("OtherIncomeAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoanIncomeAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal LoanIncomeAmount
		{
			get
			{
				return this._LoanIncomeAmount;
			}
			set
			{
				if ((this._LoanIncomeAmount != value))
				{
					this.SendPropertyChanging();
					this._LoanIncomeAmount = value;
					this.SendPropertyChanged("LoanIncomeAmount");
				}
			}
		}
		
		/// <summary>
		/// First of the integer counters; each uses the same compare, notify, write, notify
		/// sequence as the decimal amounts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarningLoanCount", DbType="Int NOT NULL")]
		public int WarningLoanCount
		{
			get
			{
				return this._WarningLoanCount;
			}
			set
			{
				// Int comparison is exact, so any differing count, including a negative one,
				// passes the guard; nothing here checks the range.
				if ((this._WarningLoanCount != value))
				{
					this.SendPropertyChanging();
					this._WarningLoanCount = value;
					this.SendPropertyChanged("WarningLoanCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarningLoanContactedCount", DbType="Int NOT NULL")]
		public int WarningLoanContactedCount
		{
			get
			{
				return this._WarningLoanContactedCount;
			}
			set
			{
				if ((this._WarningLoanContactedCount != value))
				{
					this.SendPropertyChanging();
					this._WarningLoanContactedCount = value;
					this.SendPropertyChanged("WarningLoanContactedCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LossLoanCount", DbType="Int NOT NULL")]
		public int LossLoanCount
		{
			get
			{
				return this._LossLoanCount;
			}
			set
			{
				if ((this._LossLoanCount != value))
				{
					this.SendPropertyChanging();
					this._LossLoanCount = value;
					this.SendPropertyChanged("LossLoanCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeadLoanCount", DbType="Int NOT NULL")]
		public int DeadLoanCount
		{
			get
			{
				return this._DeadLoanCount;
			}
			set
			{
				if ((this._DeadLoanCount != value))
				{
					this.SendPropertyChanging();
					this._DeadLoanCount = value;
					this.SendPropertyChanged("DeadLoanCount");
				}
			}
		}
		
		/// <summary>
		/// MustPaidLoanCount and MustPaidLoanCountPayment are separate columns with separate
		/// fields; setting one never touches the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MustPaidLoanCount", DbType="Int NOT NULL")]
		public int MustPaidLoanCount
		{
			get
			{
				return this._MustPaidLoanCount;
			}
			set
			{
				if ((this._MustPaidLoanCount != value))
				{
					this.SendPropertyChanging();
					this._MustPaidLoanCount = value;
					this.SendPropertyChanged("MustPaidLoanCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MustPaidLoanCountPayment", DbType="Int NOT NULL")]
		public int MustPaidLoanCountPayment
		{
			get
			{
				return this._MustPaidLoanCountPayment;
			}
			set
			{
				if ((this._MustPaidLoanCountPayment != value))
				{
					this.SendPropertyChanging();
					this._MustPaidLoanCountPayment = value;
					this.SendPropertyChanged("MustPaidLoanCountPayment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaidLoanCount", DbType="Int NOT NULL")]
		public int PaidLoanCount
		{
			get
			{
				return this._PaidLoanCount;
			}
			set
			{
				if ((this._PaidLoanCount != value))
				{
					this.SendPropertyChanging();
					this._PaidLoanCount = value;
					this.SendPropertyChanged("PaidLoanCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendLoanCount", DbType="Int NOT NULL")]
		public int ExtendLoanCount
		{
			get
			{
				return this._ExtendLoanCount;
			}
			set
			{
				if ((this._ExtendLoanCount != value))
				{
					this.SendPropertyChanging();
					this._ExtendLoanCount = value;
					this.SendPropertyChanged("ExtendLoanCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GoodSaleCount", DbType="Int NOT NULL")]
		public int GoodSaleCount
		{
			get
			{
				return this._GoodSaleCount;
			}
			set
			{
				if ((this._GoodSaleCount != value))
				{
					this.SendPropertyChanging();
					this._GoodSaleCount = value;
					this.SendPropertyChanged("GoodSaleCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateLoanCount", DbType="Int NOT NULL")]
		public int CreateLoanCount
		{
			get
			{
				return this._CreateLoanCount;
			}
			set
			{
				if ((this._CreateLoanCount != value))
				{
					this.SendPropertyChanging();
					this._CreateLoanCount = value;
					this.SendPropertyChanged("CreateLoanCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AddedLoanCount", DbType="Int NOT NULL")]
		public int AddedLoanCount
		{
			get
			{
				return this._AddedLoanCount;
			}
			set
			{
				if ((this._AddedLoanCount != value))
				{
					this.SendPropertyChanging();
					this._AddedLoanCount = value;
					this.SendPropertyChanged("AddedLoanCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegisterCount", DbType="Int NOT NULL")]
		public int RegisterCount
		{
			get
			{
				return this._RegisterCount;
			}
			set
			{
				if ((this._RegisterCount != value))
				{
					this.SendPropertyChanging();
					this._RegisterCount = value;
					this.SendPropertyChanged("RegisterCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoRegisterCount", DbType="Int NOT NULL")]
		public int NoRegisterCount
		{
			get
			{
				return this._NoRegisterCount;
			}
			set
			{
				if ((this._NoRegisterCount != value))
				{
					this.SendPropertyChanging();
					this._NoRegisterCount = value;
					this.SendPropertyChanged("NoRegisterCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GoodSaleRegisterCount", DbType="Int NOT NULL")]
		public int GoodSaleRegisterCount
		{
			get
			{
				return this._GoodSaleRegisterCount;
			}
			set
			{
				if ((this._GoodSaleRegisterCount != value))
				{
					this.SendPropertyChanging();
					this._GoodSaleRegisterCount = value;
					this.SendPropertyChanged("GoodSaleRegisterCount");
				}
			}
		}
		
		/// <summary>
		/// A single-character flag column; the code does not restrict which characters may be
		/// assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsCloseDay", DbType="Char(1) NOT NULL")]
		public char IsCloseDay
		{
			get
			{
				return this._IsCloseDay;
			}
			set
			{
				// Char comparison is by code point, so upper and lower case versions of the same
				// letter count as a change.
				if ((this._IsCloseDay != value))
				{
					this.SendPropertyChanging();
					this._IsCloseDay = value;
					this.SendPropertyChanged("IsCloseDay");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsReClose", DbType="Char(1) NOT NULL")]
		public char IsReClose
		{
			get
			{
				return this._IsReClose;
			}
			set
			{
				if ((this._IsReClose != value))
				{
					this.SendPropertyChanging();
					this._IsReClose = value;
					this.SendPropertyChanged("IsReClose");
				}
			}
		}
		
		/// <summary>
		/// Unlike every other column this one lacks NOT NULL, so null is a valid value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CloseNote", DbType="NVarChar(500)")]
		public string CloseNote
		{
			get
			{
				return this._CloseNote;
			}
			set
			{
				// String inequality compares content, so assigning an equal but separate string
				// raises nothing, while switching between null and an empty string does count as a
				// change.
				if ((this._CloseNote != value))
				{
					this.SendPropertyChanging();
					this._CloseNote = value;
					this.SendPropertyChanged("CloseNote");
				}
			}
		}

		/// <summary>
		/// Audit columns use the same notifying setters, so assigning them also marks the entity as
		/// changed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="Int NOT NULL")]
		public int CreatedBy
		{
			get
			{
				return this._CreatedBy;
			}
			set
			{
				if ((this._CreatedBy != value))
				{
					this.SendPropertyChanging();
					this._CreatedBy = value;
					this.SendPropertyChanged("CreatedBy");
				}
			}
		}

		/// <summary>
		/// Mapped to DateTime rather than Date, so unlike the key this timestamp keeps its time of
		/// day.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreatedDate
		{
			get
			{
				return this._CreatedDate;
			}
			set
			{
				if ((this._CreatedDate != value))
				{
					this.SendPropertyChanging();
					this._CreatedDate = value;
					this.SendPropertyChanged("CreatedDate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedBy", DbType="Int NOT NULL")]
		public int ModifiedBy
		{
			get
			{
				return this._ModifiedBy;
			}
			set
			{
				if ((this._ModifiedBy != value))
				{
					this.SendPropertyChanging();
					this._ModifiedBy = value;
					this.SendPropertyChanged("ModifiedBy");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedDate", DbType="DateTime NOT NULL")]
		public System.DateTime ModifiedDate
		{
			get
			{
				return this._ModifiedDate;
			}
			set
			{
				// DateTime comparison uses ticks only, so two values differing only in Kind are
				// treated as equal and raise nothing.
				if ((this._ModifiedDate != value))
				{
					this.SendPropertyChanging();
					this._ModifiedDate = value;
					this.SendPropertyChanged("ModifiedDate");
				}
			}
		}
		
		/// <summary>
		/// Called by every setter just before its field is written; virtual so a subclass can add
		/// behaviour, which then runs on each property change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers the event field is null and the method does nothing; an object
			// not attached to any tracker pays only this check.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called by every setter just after its field is written, with the name of the property
		/// that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing event, a new arguments object is allocated on each raise
				// because it carries the property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
