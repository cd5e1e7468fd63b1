/*
 * Maps one row of the Pos.Invoice table to an object for LINQ to SQL and tells listeners about
 * each property edit. Every mapped property uses the same setter path. It returns early if the
 * value is unchanged, then calls the property's partial Changing hook, raises PropertyChanging,
 * stores the field, raises PropertyChanged with the property name and calls the partial Changed
 * hook. The two events are the only state shared with whatever tracks the object. Their order
 * matters because the changing notice must go out while the old value is still in the field.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;
namespace Super.Account.Manager
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Pos.Invoice")]
	public partial class Invoice : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared argument object is reused for every PropertyChanging notice, so no allocation
		/// happens per edit. Its property name is empty, so a handler cannot tell from it which
		/// property is about to change and must treat the notice as applying to the whole object.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		/// <summary>
		/// Backing fields hold their type defaults after the constructor runs: zero for numbers,
		/// DateTime.MinValue for dates and null for strings. They keep those values until LINQ to
		/// SQL fills them from a row or a caller assigns them.
		/// </summary>
		private long _InvoiceId;
		private System.DateTime _InvoiceDate;
		private int _BillNo;
		/// <summary>
		/// Each amount is mapped to its own column, and nothing in this class computes one amount
		/// from another, so any relation among them must be kept by the code that sets them.
		/// </summary>
		private decimal _TotalAmount;
		private decimal _VatAmount;
		private decimal _CityAmount;
		private decimal _DiscountAmount;
		private decimal _CashAmount;
		private decimal _CardAmount;
		private decimal _LoanAmount;
		private decimal _PaidAmount;
		private string _CustomerRegNo;
		private string _CustomerFirstName;
		private string _CustomerLastName;
		private string _CustomerAddress;
		private string _CustomerPhone;
		private string _CustomerEMDNo;
		private string _CustomerGender;
		private int _CustomerAge;
		/// <summary>
		/// Status is free text up to 200 characters. The setter's inequality test is an ordinal
		/// string comparison, so a value that differs only in letter case counts as a change and
		/// raises both events.
		/// </summary>
		private string _Status;
		/// <summary>
		/// CreatedBy and CreatedDate are ordinary mapped columns that nothing here fills
		/// automatically, so both must be assigned by the caller before the row is inserted.
		/// </summary>
		private int _CreatedBy;
		private System.DateTime _CreatedDate;
		#region Extensibility Method Definitions
		/// <summary>
		/// Each hook below is a partial method. When no other part of the class gives it a body it
		/// does nothing, so the setters can call every hook unconditionally.
		/// </summary>
		partial void OnCreated();
		/// <summary>
		/// Changing hooks receive the incoming value before the field is overwritten, so an
		/// implementation can still read the old value through the property. A hook that throws
		/// stops the edit, because nothing has been stored or announced yet.
		/// </summary>
		partial void OnInvoiceIdChanging(long value);
		partial void OnInvoiceIdChanged();
		partial void OnInvoiceDateChanging(System.DateTime value);
		partial void OnInvoiceDateChanged();
		partial void OnBillNoChanging(int value);
		partial void OnBillNoChanged();
		partial void OnTotalAmountChanging(decimal value);
		partial void OnTotalAmountChanged();
		partial void OnVatAmountChanging(decimal value);
		partial void OnVatAmountChanged();
		partial void OnCityAmountChanging(decimal value);
		partial void OnCityAmountChanged();
		partial void OnDiscountAmountChanging(decimal value);
		partial void OnDiscountAmountChanged();
		partial void OnCashAmountChanging(decimal value);
		partial void OnCashAmountChanged();
		partial void OnCardAmountChanging(decimal value);
		partial void OnCardAmountChanged();
		partial void OnLoanAmountChanging(decimal value);
		partial void OnLoanAmountChanged();
		partial void OnPaidAmountChanging(decimal value);
		partial void OnPaidAmountChanged();
		partial void OnCustomerRegNoChanging(string value);
		partial void OnCustomerRegNoChanged();
		partial void OnCustomerFirstNameChanging(string value);
		partial void OnCustomerFirstNameChanged();
		partial void OnCustomerLastNameChanging(string value);
		partial void OnCustomerLastNameChanged();
		partial void OnCustomerAddressChanging(string value);
		partial void OnCustomerAddressChanged();
		partial void OnCustomerPhoneChanging(string value);
		partial void OnCustomerPhoneChanged();
		partial void OnCustomerEMDNoChanging(string value);
		partial void OnCustomerEMDNoChanged();
		partial void OnCustomerGenderChanging(string value);
		partial void OnCustomerGenderChanged();
		partial void OnCustomerAgeChanging(int value);
		partial void OnCustomerAgeChanged();
		partial void OnStatusChanging(string value);
		partial void OnStatusChanged();
		partial void OnCreatedByChanging(int value);
		partial void OnCreatedByChanged();
		partial void OnCreatedDateChanging(System.DateTime value);
		partial void OnCreatedDateChanged();
		#endregion
		/// <summary>
		/// The constructor sets no field itself, so OnCreated is the place for defaults. It runs
		/// both for objects built by callers and for objects LINQ to SQL creates when it reads
		/// rows.
		/// </summary>
		public Invoice()
		{
			OnCreated();
		}

        /// <summary>
        /// The key is an identity column, so the database chooses the number and the insert does
        /// not send it. Because of AutoSync.OnInsert, LINQ to SQL reads the generated value back
        /// after the insert, so an InvoiceId set before inserting is not what gets stored.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceId", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public long InvoiceId
		{
			get
			{
				return this._InvoiceId;
			}
			set
			{
				// This comparison stops redundant notices: assigning the value already held runs
				// no hook and raises no event.
				if ((this._InvoiceId != value))
				{
					this.OnInvoiceIdChanging(value);
					// This is raised before the assignment because a tracker listening here, as
					// LINQ to SQL does, needs the object to still hold its old values when it is
					// told a change is coming. Moving it after the store would give the tracker
					// the new value as the original.
					this.SendPropertyChanging();
					this._InvoiceId = value;
					// The property name is a literal string, so renaming the property means
					// updating this string as well, or listeners bound by name will stop
					// refreshing.
					this.SendPropertyChanged("InvoiceId");
					this.OnInvoiceIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Storage names the backing field, so values loaded from the database go straight into it
		/// without running the setter or its events. DATETIME cannot hold dates before 1753, while
		/// an unassigned DateTime is year 1, so this needs a real date before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceDate", DbType="DATETIME", CanBeNull=false)]
		public System.DateTime InvoiceDate
		{
			get
			{
				return this._InvoiceDate;
			}
			set
			{
				if ((this._InvoiceDate != value))
				{
					this.OnInvoiceDateChanging(value);
					this.SendPropertyChanging();
					this._InvoiceDate = value;
					this.SendPropertyChanged("InvoiceDate");
					this.OnInvoiceDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillNo", DbType="INT", CanBeNull=false)]
		public int BillNo
		{
			get
			{
				return this._BillNo;
			}
			set
			{
				if ((this._BillNo != value))
				{
					this.OnBillNoChanging(value);
					this.SendPropertyChanging();
					this._BillNo = value;
					this.SendPropertyChanged("BillNo");
					this.OnBillNoChanged();
				}
			}
		}
		
		/// <summary>
		/// The column keeps two digits after the point. A value such as 10.125 stays 10.125 in this
		/// object until it is reloaded, but is saved at two places and will not read back
		/// unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VatAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal VatAmount
		{
			get
			{
				return this._VatAmount;
			}
			set
			{
				if ((this._VatAmount != value))
				{
					this.OnVatAmountChanging(value);
					this.SendPropertyChanging();
					this._VatAmount = value;
					this.SendPropertyChanged("VatAmount");
					this.OnVatAmountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CityAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal CityAmount
		{
			get
			{
				return this._CityAmount;
			}
			set
			{
				if ((this._CityAmount != value))
				{
					this.OnCityAmountChanging(value);
					this.SendPropertyChanging();
					this._CityAmount = value;
					this.SendPropertyChanged("CityAmount");
					this.OnCityAmountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal DiscountAmount
		{
			get
			{
				return this._DiscountAmount;
			}
			set
			{
				if ((this._DiscountAmount != value))
				{
					this.OnDiscountAmountChanging(value);
					this.SendPropertyChanging();
					this._DiscountAmount = value;
					this.SendPropertyChanged("DiscountAmount");
					this.OnDiscountAmountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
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
					this.OnCashAmountChanging(value);
					this.SendPropertyChanging();
					this._CashAmount = value;
					this.SendPropertyChanged("CashAmount");
					this.OnCashAmountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CardAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal CardAmount
		{
			get
			{
				return this._CardAmount;
			}
			set
			{
				if ((this._CardAmount != value))
				{
					this.OnCardAmountChanging(value);
					this.SendPropertyChanging();
					this._CardAmount = value;
					this.SendPropertyChanged("CardAmount");
					this.OnCardAmountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoanAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaidAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal PaidAmount
		{
			get
			{
				return this._PaidAmount;
			}
			set
			{
				if ((this._PaidAmount != value))
				{
					this.OnPaidAmountChanging(value);
					this.SendPropertyChanging();
					this._PaidAmount = value;
					this.SendPropertyChanged("PaidAmount");
					this.OnPaidAmountChanged();
				}
			}
		}
		
		/// <summary>
		/// The column holds at most 15 characters and is declared not null, but the setter checks
		/// neither length nor null. Strings are compared by value here, so assigning an equal
		/// string raises nothing, while changing null to an empty string counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerRegNo", DbType="NVarChar(15)", CanBeNull=false)]
		public string CustomerRegNo
		{
			get
			{
				return this._CustomerRegNo;
			}
			set
			{
				if ((this._CustomerRegNo != value))
				{
					this.OnCustomerRegNoChanging(value);
					this.SendPropertyChanging();
					this._CustomerRegNo = value;
					this.SendPropertyChanged("CustomerRegNo");
					this.OnCustomerRegNoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerFirstName", DbType="NVarChar(150)", CanBeNull=false)]
		public string CustomerFirstName
		{
			get
			{
				return this._CustomerFirstName;
			}
			set
			{
				if ((this._CustomerFirstName != value))
				{
					this.OnCustomerFirstNameChanging(value);
					this.SendPropertyChanging();
					this._CustomerFirstName = value;
					this.SendPropertyChanged("CustomerFirstName");
					this.OnCustomerFirstNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerLastName", DbType="NVarChar(150)", CanBeNull=false)]
		public string CustomerLastName
		{
			get
			{
				return this._CustomerLastName;
			}
			set
			{
				if ((this._CustomerLastName != value))
				{
					this.OnCustomerLastNameChanging(value);
					this.SendPropertyChanging();
					this._CustomerLastName = value;
					this.SendPropertyChanged("CustomerLastName");
					this.OnCustomerLastNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerAddress", DbType="NVarChar(2000)", CanBeNull=false)]
		public string CustomerAddress
		{
			get
			{
				return this._CustomerAddress;
			}
			set
			{
				if ((this._CustomerAddress != value))
				{
					this.OnCustomerAddressChanging(value);
					this.SendPropertyChanging();
					this._CustomerAddress = value;
					this.SendPropertyChanged("CustomerAddress");
					this.OnCustomerAddressChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerPhone", DbType="NVarChar(20)", CanBeNull=false)]
		public string CustomerPhone
		{
			get
			{
				return this._CustomerPhone;
			}
			set
			{
				if ((this._CustomerPhone != value))
				{
					this.OnCustomerPhoneChanging(value);
					this.SendPropertyChanging();
					this._CustomerPhone = value;
					this.SendPropertyChanged("CustomerPhone");
					this.OnCustomerPhoneChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerEMDNo", DbType="NVarChar(15)", CanBeNull=false)]
		public string CustomerEMDNo
		{
			get
			{
				return this._CustomerEMDNo;
			}
			set
			{
				if ((this._CustomerEMDNo != value))
				{
					this.OnCustomerEMDNoChanging(value);
					this.SendPropertyChanging();
					this._CustomerEMDNo = value;
					this.SendPropertyChanged("CustomerEMDNo");
					this.OnCustomerEMDNoChanged();
				}
			}
		}
		
		/// <summary>
		/// The column is declared as a single character, but the setter accepts any string, so the
		/// length is only limited when the row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerGender", DbType="NVarChar(1)", CanBeNull=false)]
		public string CustomerGender
		{
			get
			{
				return this._CustomerGender;
			}
			set
			{
				if ((this._CustomerGender != value))
				{
					this.OnCustomerGenderChanging(value);
					this.SendPropertyChanging();
					this._CustomerGender = value;
					this.SendPropertyChanged("CustomerGender");
					this.OnCustomerGenderChanged();
				}
			}
		}
		
		/// <summary>
		/// Age is a plain int with no range check here, and it stays 0 until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerAge", DbType="Int", CanBeNull=false)]
		public int CustomerAge
		{
			get
			{
				return this._CustomerAge;
			}
			set
			{
				if ((this._CustomerAge != value))
				{
					this.OnCustomerAgeChanging(value);
					this.SendPropertyChanging();
					this._CustomerAge = value;
					this.SendPropertyChanged("CustomerAge");
					this.OnCustomerAgeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="NVarChar(200)", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="INT", CanBeNull=false)]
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
					this.OnCreatedByChanging(value);
					this.SendPropertyChanging();
					this._CreatedBy = value;
					this.SendPropertyChanged("CreatedBy");
					this.OnCreatedByChanged();
				}
			}
		}
		
		/// <summary>
		/// Like InvoiceDate, this DATETIME column must be given a date inside its range before
		/// insert, because the field's default lies far below that range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedDate", DbType="DATETIME", CanBeNull=false)]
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
					this.OnCreatedDateChanging(value);
					this.SendPropertyChanging();
					this._CreatedDate = value;
					this.SendPropertyChanged("CreatedDate");
					this.OnCreatedDateChanged();
				}
			}
		}
				
		/// <summary>
		/// PropertyChanging carries the shared empty-name argument, while PropertyChanged carries
		/// the specific property name. Within this class both are raised only from the setters, not
		/// when rows are loaded into the storage fields.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// This method is virtual, so a subclass can override it to add to or suppress the notice.
		/// The null check skips the call when nothing is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing side, this builds a new argument object on every call, because each
		/// notice must carry the name of the property that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
