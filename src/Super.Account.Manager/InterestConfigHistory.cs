/*
 * Maps rows of the Loan.InterestConfigHistory table to objects for LINQ to SQL. Each mapped
 * property keeps its value in a private backing field. A setter does nothing when the new value
 * equals the current one. Otherwise it raises PropertyChanging before the write and
 * PropertyChanged, with the property's name, after it. A DataContext watching these events learns
 * that the entity changed and includes it in the next SubmitChanges.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Transactions;
using Super.Base.Util;



namespace Super.Account.Manager
{
	/// <summary>
	/// The table name includes its schema, so LINQ to SQL generates statements against
	/// Loan.InterestConfigHistory rather than a table of the same name in the default schema.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Loan.InterestConfigHistory")]
	public class InterestConfigHistory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance is passed by every setter, so no object is allocated per change, but
		/// listeners cannot tell from it which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _InterestConfigHistoryID;
		
		/// <summary>
		/// The class does not require BeginAmount to be at most EndAmount; any pair of values is
		/// stored as given.
		/// </summary>
		private decimal _BeginAmount;
		
		private decimal _EndAmount;
		
		private decimal _InterestMonth;
		
		private decimal _InterestDay;
		
		private System.DateTime _ConfigStartDate;
		
		private int _IsCalcLoan;
		
		private int _CreatedBy;
		
		private System.DateTime _CreatedDate;
		
		private int _ModifiedBy;
		
		private System.DateTime _ModifiedDate;

        /// <summary>
        /// Leaves every field at its default: decimals and ints are 0, DateTime fields are
        /// DateTime.MinValue and IntervalType is null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public InterestConfigHistory()
		{
		}
		
		/// <summary>
		/// The key is an identity column, so LINQ to SQL leaves it out of the INSERT.
		/// AutoSync.OnInsert then reads the generated value back into _InterestConfigHistoryID
		/// after SubmitChanges, replacing whatever was set beforehand.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InterestConfigHistoryID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int InterestConfigHistoryID
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._InterestConfigHistoryID;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			set
			{
				// The equality guard means assigning the current value raises no events, so the
				// entity is not reported as modified.
				if ((this._InterestConfigHistoryID != value))
				{
					// The changing notification has to come before the field is written, so a
					// tracker can still capture the old state.
					this.SendPropertyChanging();
					this._InterestConfigHistoryID = value;
					this.SendPropertyChanged("InterestConfigHistoryID");
				}
			}
		}
		
		/// <summary>
		/// The column keeps two decimal places, so a value such as 12.345 set here will not come
		/// back unchanged from the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BeginAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal BeginAmount
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._BeginAmount;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			set
			{
				if ((this._BeginAmount != value))
				{
					this.SendPropertyChanging();
					this._BeginAmount = value;
					this.SendPropertyChanged("BeginAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal EndAmount
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._EndAmount;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			set
			{
				if ((this._EndAmount != value))
				{
					this.SendPropertyChanging();
					this._EndAmount = value;
					this.SendPropertyChanged("EndAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InterestMonth", DbType="Decimal(24,2) NOT NULL")]
		public decimal InterestMonth
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._InterestMonth;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			set
			{
				if ((this._InterestMonth != value))
				{
					this.SendPropertyChanging();
					this._InterestMonth = value;
					this.SendPropertyChanged("InterestMonth");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InterestDay", DbType="Decimal(24,2) NOT NULL")]
		public decimal InterestDay
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._InterestDay;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			set
			{
				if ((this._InterestDay != value))
				{
					this.SendPropertyChanging();
					this._InterestDay = value;
					this.SendPropertyChanged("InterestDay");
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL, and the default DateTime.MinValue (year 1) lies before the
		/// earliest date SQL Server's datetime type accepts (1753). An entity saved without setting
		/// this date would therefore fail on insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConfigStartDate", DbType="DateTime NOT NULL")]
		public System.DateTime ConfigStartDate
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._ConfigStartDate;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			set
			{
				if ((this._ConfigStartDate != value))
				{
					this.SendPropertyChanging();
					this._ConfigStartDate = value;
					this.SendPropertyChanged("ConfigStartDate");
				}
			}
		}
		
		/// <summary>
		/// Stored as an int rather than a bool; the class accepts any integer, not just 0 and 1.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsCalcLoan", DbType="Int NOT NULL")]
		public int IsCalcLoan
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._IsCalcLoan;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			set
			{
				if ((this._IsCalcLoan != value))
				{
					this.SendPropertyChanging();
					this._IsCalcLoan = value;
					this.SendPropertyChanged("IsCalcLoan");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="Int NOT NULL")]
		public int CreatedBy
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._CreatedBy;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreatedDate
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._CreatedDate;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._ModifiedBy;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._ModifiedDate;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			set
			{
				if ((this._ModifiedDate != value))
				{
					this.SendPropertyChanging();
					this._ModifiedDate = value;
					this.SendPropertyChanged("ModifiedDate");
				}
			}
		}

		private int _StartMonth;

		/// <summary>
		/// These later columns use Name without Storage. LINQ to SQL therefore reads and writes
		/// them through the property accessors, including when it loads a row, instead of writing
		/// the backing field directly.
		/// </summary>
		[Column(Name="StartMonth", DbType="Int NOT NULL", CanBeNull=false)]
		public int StartMonth { get { return this._StartMonth; } set { if ((this._StartMonth != value)) { this.SendPropertyChanging(); this._StartMonth = value; this.SendPropertyChanged("StartMonth"); } } }

		private int _StartDay;

		[Column(Name="StartDay", DbType="Int NOT NULL", CanBeNull=false)]
		public int StartDay { get { return this._StartDay; } set { if ((this._StartDay != value)) { this.SendPropertyChanging(); this._StartDay = value; this.SendPropertyChanged("StartDay"); } } }

		private int _EndMonth;

		[Column(Name="EndMonth", DbType="Int NOT NULL", CanBeNull=false)]
		public int EndMonth { get { return this._EndMonth; } set { if ((this._EndMonth != value)) { this.SendPropertyChanging(); this._EndMonth = value; this.SendPropertyChanged("EndMonth"); } } }

		private int _EndDay;

		[Column(Name="EndDay", DbType="Int NOT NULL", CanBeNull=false)]
		public int EndDay { get { return this._EndDay; } set { if ((this._EndDay != value)) { this.SendPropertyChanging(); this._EndDay = value; this.SendPropertyChanged("EndDay"); } } }

		/// <summary>
		/// The class places no range check on Interval; zero and negative values are accepted.
		/// </summary>
		private int _Interval;

		[Column(Name="Interval", DbType="Int NOT NULL", CanBeNull=false)]
		public int Interval { get { return this._Interval; } set { if ((this._Interval != value)) { this.SendPropertyChanging(); this._Interval = value; this.SendPropertyChanged("Interval"); } } }

		private string _IntervalType;

		/// <summary>
		/// Unlike the other columns, this one allows NULL, and a new instance starts with null
		/// here. The != comparison on strings compares their contents, so assigning an equal string
		/// raises no events.
		/// </summary>
		[Column(Name="IntervalType", DbType="NVarChar(30)")]
		public string IntervalType { get { return this._IntervalType; } set { if ((this._IntervalType != value)) { this.SendPropertyChanging(); this._IntervalType = value; this.SendPropertyChanged("IntervalType"); } } }

		private DateTime _EffectiveEndDate;

		/// <summary>
		/// Like ConfigStartDate, this NOT NULL datetime column rejects the default
		/// DateTime.MinValue, so it must be set before the row is inserted.
		/// </summary>
		[Column(Name="EffectiveEndDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime EffectiveEndDate { get { return this._EffectiveEndDate; } set { if ((this._EffectiveEndDate != value)) { this.SendPropertyChanging(); this._EffectiveEndDate = value; this.SendPropertyChanged("EffectiveEndDate"); } } }

		/// <summary>
		/// Raised by every setter before a real change, always with the shared args that carry an
		/// empty property name.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after each real change, with the name of the property that changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected virtual void SendPropertyChanging()
		{
			// Without subscribers the notification is simply skipped, so setters work the same on
			// objects that no DataContext is tracking.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing notification, a new args object is built on each call
				// because it carries the specific property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
