#pragma warning disable 1591

namespace Super.Account.Manager
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// ตารางจ่ายกระแสเงินสด
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Loan.PaymentSchedule")]
	public partial class PaymentSchedule : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so setters allocate nothing here, but listeners cannot tell from these args which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PaymentScheduleID;
		
		private int _BillHdrID;
		
		private int _BillContractID;
		
		private System.DateTime _ScheduleDate;
		
		private int _LoanDay;
		
		private decimal _LoanAmount;
		
		private decimal _GiveLoanAmount;
		
		private decimal _RateLoanAmount;
		
		private decimal _TotalAmount;
		
		private string _Status;

    #region Extensibility Method Definitions
    /// <summary>
    /// Any of these hooks left without an implementation is removed along with its calls. Each
    /// Changing hook gets the new value while the field still holds the old one.
    /// </summary>
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnPaymentScheduleIDChanging(int value);
    partial void OnPaymentScheduleIDChanged();
    partial void OnBillHdrIDChanging(int value);
    partial void OnBillHdrIDChanged();
    partial void OnBillContractIDChanging(int value);
    partial void OnBillContractIDChanged();
    partial void OnScheduleDateChanging(System.DateTime value);
    partial void OnScheduleDateChanged();
    partial void OnLoanDayChanging(int value);
    partial void OnLoanDayChanged();
    partial void OnLoanAmountChanging(decimal value);
    partial void OnLoanAmountChanged();
    partial void OnGiveLoanAmountChanging(decimal value);
    partial void OnGiveLoanAmountChanged();
    partial void OnRateLoanAmountChanging(decimal value);
    partial void OnRateLoanAmountChanged();
    partial void OnTotalAmountChanging(decimal value);
    partial void OnTotalAmountChanged();
    partial void OnStatusChanging(string value);
    partial void OnStatusChanged();
    #endregion
		
		/// <summary>
		/// OnCreated runs on every construction, before any column field has been assigned.
		/// </summary>
		public PaymentSchedule()
		{
			OnCreated();
		}
		
		/// <summary>
		/// With IsDbGenerated and AutoSync.OnInsert, the database assigns this identity and LINQ to
		/// SQL writes it back after the insert is submitted. A newly constructed object therefore
		/// shows 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentScheduleID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PaymentScheduleID
		{
			get
			{
				return this._PaymentScheduleID;
			}
			set
			{
				// Assigning the current value returns without raising events, so the tracker does
				// not see the row as changed.
				if ((this._PaymentScheduleID != value))
				{
					this.OnPaymentScheduleIDChanging(value);
					// The notification must come before the field is written, or the tracker would
					// keep the new value as the original one.
					this.SendPropertyChanging();
					this._PaymentScheduleID = value;
					this.SendPropertyChanged("PaymentScheduleID");
					this.OnPaymentScheduleIDChanged();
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
				if ((this._BillHdrID != value))
				{
					this.OnBillHdrIDChanging(value);
					this.SendPropertyChanging();
					this._BillHdrID = value;
					this.SendPropertyChanged("BillHdrID");
					this.OnBillHdrIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillContractID", DbType="Int NOT NULL")]
		public int BillContractID
		{
			get
			{
				return this._BillContractID;
			}
			set
			{
				if ((this._BillContractID != value))
				{
					this.OnBillContractIDChanging(value);
					this.SendPropertyChanging();
					this._BillContractID = value;
					this.SendPropertyChanged("BillContractID");
					this.OnBillContractIDChanged();
				}
			}
		}
		
		/// <summary>
		/// DateTime inequality compares ticks only, so assigning the same instant with a different
		/// Kind raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScheduleDate", DbType="DateTime NOT NULL")]
		public System.DateTime ScheduleDate
		{
			get
			{
				return this._ScheduleDate;
			}
			set
			{
				if ((this._ScheduleDate != value))
				{
					this.OnScheduleDateChanging(value);
					this.SendPropertyChanging();
					this._ScheduleDate = value;
					this.SendPropertyChanged("ScheduleDate");
					this.OnScheduleDateChanged();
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
				if ((this._LoanDay != value))
				{
					this.OnLoanDayChanging(value);
					this.SendPropertyChanging();
					this._LoanDay = value;
					this.SendPropertyChanged("LoanDay");
					this.OnLoanDayChanged();
				}
			}
		}
		
		/// <summary>
		/// The column keeps two decimal places while a decimal field can hold more, so a value with
		/// extra places may not read back exactly as it was set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoanAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal LoanAmount
		{
			get
			{
				return this._LoanAmount;
			}
			set
			{
				if ((this._LoanAmount != value))
				{
					this.OnLoanAmountChanging(value);
					this.SendPropertyChanging();
					this._LoanAmount = value;
					this.SendPropertyChanged("LoanAmount");
					this.OnLoanAmountChanged();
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
					this.OnGiveLoanAmountChanging(value);
					this.SendPropertyChanging();
					this._GiveLoanAmount = value;
					this.SendPropertyChanged("GiveLoanAmount");
					this.OnGiveLoanAmountChanged();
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
				if ((this._RateLoanAmount != value))
				{
					this.OnRateLoanAmountChanging(value);
					this.SendPropertyChanging();
					this._RateLoanAmount = value;
					this.SendPropertyChanged("RateLoanAmount");
					this.OnRateLoanAmountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal TotalAmount
		{
			get
			{
				return this._TotalAmount;
			}
			set
			{
				if ((this._TotalAmount != value))
				{
					this.OnTotalAmountChanging(value);
					this.SendPropertyChanging();
					this._TotalAmount = value;
					this.SendPropertyChanged("TotalAmount");
					this.OnTotalAmountChanged();
				}
			}
		}
		
		/// <summary>
		/// Status is the only column that allows NULL. Values are compared with string inequality,
		/// so null and an empty string count as different and switching between them raises events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="NVarchar(30) NULL")]
		public string Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.OnStatusChanging(value);
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
					this.OnStatusChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers nothing is raised, so a detached object's property changes go
			// untracked.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing event, each call gets new args that carry the name of the
				// property that changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
