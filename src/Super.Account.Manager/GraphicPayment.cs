/*
 * Maps one row of the Loan.GraphicPayment table through LINQ to SQL, pairing the scheduled "Must"
 * amounts and dates with the amounts and dates actually recorded. Each mapped property's setter
 * raises PropertyChanging before it writes its backing field and PropertyChanged after, so a
 * DataContext tracking the object can detect edits. Four further properties hold values that are
 * never loaded or saved. Read-only properties derive totals from the mapped values: PaidAmount,
 * LessAmount and the two Summary figures.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	/// <summary>
	/// Only members carrying ColumnAttribute are read from or written to this table; every other
	/// member exists only in memory.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Loan.GraphicPayment")]
	public class GraphicPayment : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single instance with an empty property name is shared by every changing notification
		/// of every object, so raising PropertyChanging allocates nothing; listeners therefore
		/// cannot learn from it which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		/// <summary>
		/// Each Storage name in the column attributes points at one of these fields, so LINQ to SQL
		/// fills them directly when materializing query results, without running the setters or
		/// raising events.
		/// </summary>
		private int _GraphicPaymentID;

		private int _BillHdrID;

		private int _TranID;

		private System.DateTime _MustPaymentDate;

		private int _MustLoanDay;

		private decimal _MustLoanAmount;

		private decimal _MustGiveLoanAmount;

		private decimal _MustRateLoanAmount;

		private decimal _MustTotalAmount;

		private int _LossDay;

		private decimal _LossAmount;

		private System.DateTime _PaymentDate;

		private int _LoanDay;

		private decimal _LoanAmount;

		private decimal _GiveLoanAmount;

		private decimal _RateLoanAmount;

		private decimal _TotalAmount;

		private decimal _AddedLoanAmount;

		private decimal _MorePaymentAmount;

		private int _CreatedBy;

		private System.DateTime _CreatedDate;

		private int _ModifiedBy;

		private System.DateTime _ModifiedDate;

		/// <summary>
		/// This field and the next three have no column mapping, so after a query they hold
		/// defaults (zero or null) until a caller assigns them, and changing them raises no
		/// notifications.
		/// </summary>
		private decimal personTotalAmount;

		private string status;

		private int paymentScheduleID;

		private string check;

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Sums the recorded total and any overpayment, e.g. TotalAmount 800 plus MorePaymentAmount
		/// 50 gives 850; it raises no change event when either part changes.
		/// </summary>
		public decimal PaidAmount => TotalAmount + MorePaymentAmount;

		public decimal PersonTotalAmount
		{
			get
			{
				return personTotalAmount;
			}
			set
			{
				personTotalAmount = value;
			}
		}

		public string Status
		{
			get
			{
				return status;
			}
			set
			{
				status = value;
			}
		}

		public int PaymentScheduleID
		{
			get
			{
				return paymentScheduleID;
			}
			set
			{
				paymentScheduleID = value;
			}
		}

		/// <summary>
		/// The key is zero until the database assigns it on insert, so a row not yet saved reports
		/// no loss days, e.g. LossDay 5 with GraphicPaymentID 0 yields 0.
		/// </summary>
		public int SummaryLossDay
		{
			get
			{
				if (GraphicPaymentID == 0)
				{
					return 0;
				}
				return LossDay;
			}
		}

		/// <summary>
		/// Follows the same rule as SummaryLossDay: zero for a row whose key is still zero,
		/// otherwise LossAmount.
		/// </summary>
		public decimal SummaryLossAmount
		{
			get
			{
				if (GraphicPaymentID == 0)
				{
					return decimal.Zero;
				}
				return LossAmount;
			}
		}

		public string Checked
		{
			get
			{
				return check;
			}
			set
			{
				check = value;
			}
		}

		/// <summary>
		/// Yields the amount still outstanding: the scheduled total plus the loss amount, minus the
		/// recorded total, never below zero. MorePaymentAmount takes no part in it.
		/// </summary>
		public decimal LessAmount
		{
			get
			{
				// Calling Equals on the literal means a null Status simply fails the match instead
				// of throwing; the comparison is ordinal and case-sensitive, so only the exact
				// text "PAY" forces zero.
				if ("PAY".Equals(Status))
				{
					return decimal.Zero;
				}
				// Example: 1000 + 50 - 800 = 250 is returned; with TotalAmount 1200 the result is
				// -150, which the check below turns into 0.
				decimal lessAmount = MustTotalAmount + LossAmount - TotalAmount;
				if (lessAmount > decimal.Zero)
				{
					return lessAmount;
				}
				return decimal.Zero;
			}
		}

		/// <summary>
		/// The database generates the identity value, and AutoSync.OnInsert copies it back into
		/// this property after the row is inserted; until then it stays zero, which the Summary
		/// properties rely on.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GraphicPaymentID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int GraphicPaymentID
		{
			get
			{
				return this._GraphicPaymentID;
			}
			set
			{
				// Skipping equal values keeps an unchanged assignment from raising events, so the
				// object is not marked modified when nothing differs; every mapped setter below
				// follows this same pattern.
				if (this._GraphicPaymentID != value)
				{
					// PropertyChanging has to fire before the field is overwritten, so that a
					// change tracker can still capture the original value.
					this.SendPropertyChanging();
					this._GraphicPaymentID = value;
					this.SendPropertyChanged("GraphicPaymentID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillHdrID", DbType="Int NOT NULL")]
		public int BillHdrID
		{
			get
			{
				return this._BillHdrID;
			}
			set
			{
				if (this._BillHdrID != value)
				{
					this.SendPropertyChanging();
					this._BillHdrID = value;
					this.SendPropertyChanged("BillHdrID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TranID", DbType="Int NOT NULL")]
		public int TranID
		{
			get
			{
				return this._TranID;
			}
			set
			{
				if (this._TranID != value)
				{
					this.SendPropertyChanging();
					this._TranID = value;
					this.SendPropertyChanged("TranID");
				}
			}
		}

		/// <summary>
		/// The column rejects nulls, and an unassigned DateTime falls below the range a SQL
		/// datetime accepts, so this and every other date column must be set before the row is
		/// inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MustPaymentDate", DbType="DateTime NOT NULL")]
		public System.DateTime MustPaymentDate
		{
			get
			{
				return this._MustPaymentDate;
			}
			set
			{
				if (this._MustPaymentDate != value)
				{
					this.SendPropertyChanging();
					this._MustPaymentDate = value;
					this.SendPropertyChanged("MustPaymentDate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MustLoanDay", DbType="Int NOT NULL")]
		public int MustLoanDay
		{
			get
			{
				return this._MustLoanDay;
			}
			set
			{
				if (this._MustLoanDay != value)
				{
					this.SendPropertyChanging();
					this._MustLoanDay = value;
					this.SendPropertyChanged("MustLoanDay");
				}
			}
		}

		/// <summary>
		/// The column keeps two decimal places, so a value with more places in memory may not equal
		/// what is read back after saving.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MustLoanAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal MustLoanAmount
		{
			get
			{
				return this._MustLoanAmount;
			}
			set
			{
				if (this._MustLoanAmount != value)
				{
					this.SendPropertyChanging();
					this._MustLoanAmount = value;
					this.SendPropertyChanged("MustLoanAmount");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MustGiveLoanAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal MustGiveLoanAmount
		{
			get
			{
				return this._MustGiveLoanAmount;
			}
			set
			{
				if (this._MustGiveLoanAmount != value)
				{
					this.SendPropertyChanging();
					this._MustGiveLoanAmount = value;
					this.SendPropertyChanged("MustGiveLoanAmount");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MustRateLoanAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal MustRateLoanAmount
		{
			get
			{
				return this._MustRateLoanAmount;
			}
			set
			{
				if (this._MustRateLoanAmount != value)
				{
					this.SendPropertyChanging();
					this._MustRateLoanAmount = value;
					this.SendPropertyChanged("MustRateLoanAmount");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MustTotalAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal MustTotalAmount
		{
			get
			{
				return this._MustTotalAmount;
			}
			set
			{
				if (this._MustTotalAmount != value)
				{
					this.SendPropertyChanging();
					this._MustTotalAmount = value;
					this.SendPropertyChanged("MustTotalAmount");
				}
			}
		}

		/// <summary>
		/// LossDay and LossAmount are read by the Summary properties and by LessAmount, so a change
		/// here shifts those derived figures too, though no event announces it for them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LossDay", DbType="Int NOT NULL")]
		public int LossDay
		{
			get
			{
				return this._LossDay;
			}
			set
			{
				if (this._LossDay != value)
				{
					this.SendPropertyChanging();
					this._LossDay = value;
					this.SendPropertyChanged("LossDay");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LossAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal LossAmount
		{
			get
			{
				return this._LossAmount;
			}
			set
			{
				if (this._LossAmount != value)
				{
					this.SendPropertyChanging();
					this._LossAmount = value;
					this.SendPropertyChanged("LossAmount");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentDate", DbType="DateTime NOT NULL")]
		public System.DateTime PaymentDate
		{
			get
			{
				return this._PaymentDate;
			}
			set
			{
				if (this._PaymentDate != value)
				{
					this.SendPropertyChanging();
					this._PaymentDate = value;
					this.SendPropertyChanged("PaymentDate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoanDay", DbType="Int NOT NULL")]
		public int LoanDay
		{
			get
			{
				return this._LoanDay;
			}
			set
			{
				if (this._LoanDay != value)
				{
					this.SendPropertyChanging();
					this._LoanDay = value;
					this.SendPropertyChanged("LoanDay");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoanAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal LoanAmount
		{
			get
			{
				return this._LoanAmount;
			}
			set
			{
				if (this._LoanAmount != value)
				{
					this.SendPropertyChanging();
					this._LoanAmount = value;
					this.SendPropertyChanged("LoanAmount");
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
				if (this._GiveLoanAmount != value)
				{
					this.SendPropertyChanging();
					this._GiveLoanAmount = value;
					this.SendPropertyChanged("GiveLoanAmount");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RateLoanAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal RateLoanAmount
		{
			get
			{
				return this._RateLoanAmount;
			}
			set
			{
				if (this._RateLoanAmount != value)
				{
					this.SendPropertyChanging();
					this._RateLoanAmount = value;
					this.SendPropertyChanged("RateLoanAmount");
				}
			}
		}

		/// <summary>
		/// TotalAmount feeds both PaidAmount and LessAmount.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal TotalAmount
		{
			get
			{
				return this._TotalAmount;
			}
			set
			{
				if (this._TotalAmount != value)
				{
					this.SendPropertyChanging();
					this._TotalAmount = value;
					this.SendPropertyChanged("TotalAmount");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AddedLoanAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal AddedLoanAmount
		{
			get
			{
				return this._AddedLoanAmount;
			}
			set
			{
				if (this._AddedLoanAmount != value)
				{
					this.SendPropertyChanging();
					this._AddedLoanAmount = value;
					this.SendPropertyChanged("AddedLoanAmount");
				}
			}
		}

		/// <summary>
		/// This amount counts in PaidAmount but not in LessAmount.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MorePaymentAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal MorePaymentAmount
		{
			get
			{
				return this._MorePaymentAmount;
			}
			set
			{
				if (this._MorePaymentAmount != value)
				{
					this.SendPropertyChanging();
					this._MorePaymentAmount = value;
					this.SendPropertyChanged("MorePaymentAmount");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="Int NOT NULL")]
		public int CreatedBy
		{
			get
			{
				return this._CreatedBy;
			}
			set
			{
				if (this._CreatedBy != value)
				{
					this.SendPropertyChanging();
					this._CreatedBy = value;
					this.SendPropertyChanged("CreatedBy");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreatedDate
		{
			get
			{
				return this._CreatedDate;
			}
			set
			{
				if (this._CreatedDate != value)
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
				if (this._ModifiedBy != value)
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
				if (this._ModifiedDate != value)
				{
					this.SendPropertyChanging();
					this._ModifiedDate = value;
					this.SendPropertyChanged("ModifiedDate");
				}
			}
		}

		/// <summary>
		/// Every field keeps its default value, so callers must fill the non-null columns before
		/// inserting.
		/// </summary>
		public GraphicPayment()
		{
		}

		/// <summary>
		/// Does nothing when no one has subscribed, for example when the object is not attached to
		/// a DataContext; derived classes may override it.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if (this.PropertyChanging != null)
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// A fresh argument object carries the name each time, and that string must match the
		/// property name exactly for bindings and listeners to react to it.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
