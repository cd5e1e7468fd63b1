/*
 * Maps each row of the Loan.BillHdrHistory table to one BillHdrHistories object for LINQ to SQL,
 * with one private field and one column-attributed property per column. Reads return the field
 * directly. Every setter first compares the new value with the stored one and, only when they
 * differ, raises PropertyChanging, stores the value, then raises PropertyChanged with the
 * property's name. Both notifications go through SendPropertyChanging and SendPropertyChanged,
 * which do nothing when no handler is attached. Each attribute names its backing field in Storage,
 * so LINQ to SQL fills a queried object by writing fields directly, and loading raises no events.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace Super.Account.Manager
{
	/// <summary>
	/// The name carries the schema prefix, so the type binds to BillHdrHistory inside the Loan
	/// schema. The class has no base type linking it to a DataContext, so this attribute alone
	/// tells a context which table queries on this type read and write.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Loan.BillHdrHistory")]
	public class BillHdrHistories : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by every object and every setter, and its property name is empty,
		/// so raising PropertyChanging allocates nothing. Handlers learn that the object is about
		/// to change, not which property, and must treat the notice as covering the whole row.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field of the primary key. LINQ to SQL writes it directly when a row is loaded,
		/// and again after an insert because of the AutoSync setting on BillHdrID.
		/// </summary>
		private int _BillHdrID;
		
		private string _BillNo;
		
		private System.DateTime _BillDate;
		
		private string _RegisterNo;
		
		private int _LoanDay;
		
		/// <summary>
		/// Holds a Char(1) column as a single char. A new object keeps '\0' here until the property
		/// is set, because the constructor assigns nothing; _IsContact behaves the same way.
		/// </summary>
		private char _IsMultiGoods;
		
		private int _GoodsGroupID;
		
		private string _GoodsName;
		
		/// <summary>
		/// The Decimal(6,2) column allows four digits before the point and two after, so 9999.99 is
		/// the largest value that fits; _GoodsWeight has the same limit.
		/// </summary>
		private decimal _GoodsStandart;
		
		private decimal _GoodsWeight;
		
		private int _GoodsQty;
		
		/// <summary>
		/// Like most money fields here, this maps to Decimal(24,2), which keeps exactly two decimal
		/// places.
		/// </summary>
		private decimal _Cost;
		
		/// <summary>
		/// Nullable because the BeginDate column allows NULL, whereas _EndDate maps to a NOT NULL
		/// column and always holds a date.
		/// </summary>
		private System.Nullable<System.DateTime> _BeginDate;
		
		private System.DateTime _EndDate;
		
		private decimal _LoanAmount;
		
		private decimal _MonthRate;
		
		/// <summary>
		/// The DayRate column keeps four decimal places, so a rate such as 0.0125 fits. The
		/// MonthRate column keeps only two, so a value like 1.255 does not fit MonthRate as is.
		/// </summary>
		private decimal _DayRate;
		
		private string _CalcType;
		
		private string _LoanType;
		
		private decimal _BillMoney;
		
		private decimal _BillMoneyLoss;
		
		/// <summary>
		/// The column for this rate also keeps four decimal places (Decimal(24,4)), matching the
		/// precision of _DayRate rather than _MonthRate.
		/// </summary>
		private decimal _LostDayRate;
		
		private int _WaitDay;
		
		private decimal _GiveAmount;
		
		private decimal _GiveBillMoney;
		
		private decimal _GiveBillMoneyLoss;
		
		private decimal _LossAmount;
		
		private decimal _InterestAmount;
		
		private int _ExtendCount;
		
		/// <summary>
		/// _FinishDate and _FinishDay are nullable because their columns allow NULL; both stay null
		/// until the properties are assigned.
		/// </summary>
		private System.Nullable<System.DateTime> _FinishDate;
		
		private System.Nullable<int> _FinishDay;
		
		private int _LastExtendDay;
		
		private string _Status;
		
		private char _IsContact;
		
		private System.Nullable<System.DateTime> _ContactDate;
		
		private string _ContactNote;
		
		/// <summary>
		/// Maps to a NVarChar(300) column that allows NULL. _ContactNote has the same length but
		/// its column is NOT NULL.
		/// </summary>
		private string _Location;
		
		private string _OtherPersonRegNo;
		
		private string _OtherPersonName;
		
		private decimal _SalePrice;
		
		private decimal _SoldPrice;
		
		private int _SoldBy;
		
		private int _CreatedBy;
		
		/// <summary>
		/// DateTime fields start at DateTime.MinValue, which lies before the range of SQL Server's
		/// datetime type. BillDate, EndDate, CreatedDate and ModifiedDate therefore need real
		/// values before the row is saved.
		/// </summary>
		private System.DateTime _CreatedDate;
		
		private int _ModifiedBy;
		
		private System.DateTime _ModifiedDate;
		
		private int _DecreaseLossDay;
		
		private decimal _CloseMoney;
		
		private int _ContactStatus;
		
		private string _RateCalcType;
		
		private decimal _SoldProfitAmount;
		
		private decimal _RePaymentAmount;
		
		private int _TranID;
		
		/// <summary>
		/// Maps to a NVarChar(30) NOT NULL column, the same limits as _Status.
		/// </summary>
		private string _HistoryStatus;

		/// <summary>
		/// Assigns nothing and raises no events. Every field keeps its CLR default (0, '\0', null
		/// or DateTime.MinValue), so code building a new row must set each NOT NULL column itself.
		/// </summary>
		public BillHdrHistories()
		{
		}
		
		/// <summary>
		/// IsPrimaryKey makes this the identity LINQ to SQL uses to track the object and to find
		/// its row for updates and deletes. AutoSync.OnInsert makes it read the column back after
		/// an insert and store it in _BillHdrID.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillHdrID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int BillHdrID
		{
			get
			{
				return this._BillHdrID;
			}
			set
			{
				// If the value assigned is the one already held, neither event fires, so
				// re-setting a property to its current value does not mark the object as changed.
				if ((this._BillHdrID != value))
				{
					// Fires before the field is written so a subscriber, such as the LINQ to SQL
					// change tracker, can still capture the old state. Raising it after the
					// assignment would lose the original values.
					this.SendPropertyChanging();
					this._BillHdrID = value;
					// The property name is a literal string. If the property is renamed, this
					// string must be changed by hand, or listeners filtering on the name will miss
					// the change.
					this.SendPropertyChanged("BillHdrID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillNo", DbType="Nvarchar(50) NOT NULL")]
		public string BillNo
		{
			get
			{
				return this._BillNo;
			}
			set
			{
				// String != compares contents, so assigning an equal string held in a different
				// instance raises nothing. Null and the empty string count as different, so
				// switching between them raises both events.
				if ((this._BillNo != value))
				{
					this.SendPropertyChanging();
					this._BillNo = value;
					this.SendPropertyChanged("BillNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillDate", DbType="DateTime NOT NULL")]
		public System.DateTime BillDate
		{
			get
			{
				return this._BillDate;
			}
			set
			{
				if ((this._BillDate != value))
				{
					this.SendPropertyChanging();
					this._BillDate = value;
					this.SendPropertyChanged("BillDate");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL this column never holds NULL. The database column
		/// holds at most 12 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegisterNo", DbType="NVarChar(12) NOT NULL", CanBeNull=false)]
		public string RegisterNo
		{
			get
			{
				return this._RegisterNo;
			}
			set
			{
				if ((this._RegisterNo != value))
				{
					this.SendPropertyChanging();
					this._RegisterNo = value;
					this.SendPropertyChanged("RegisterNo");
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
					this.SendPropertyChanging();
					this._LoanDay = value;
					this.SendPropertyChanged("LoanDay");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsMultiGoods", DbType="Char(1) NOT NULL")]
		public char IsMultiGoods
		{
			get
			{
				return this._IsMultiGoods;
			}
			set
			{
				if ((this._IsMultiGoods != value))
				{
					this.SendPropertyChanging();
					this._IsMultiGoods = value;
					this.SendPropertyChanged("IsMultiGoods");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GoodsGroupID", DbType="Int NOT NULL")]
		public int GoodsGroupID
		{
			get
			{
				return this._GoodsGroupID;
			}
			set
			{
				if ((this._GoodsGroupID != value))
				{
					this.SendPropertyChanging();
					this._GoodsGroupID = value;
					this.SendPropertyChanged("GoodsGroupID");
				}
			}
		}
		
		/// <summary>
		/// The GoodsName column takes up to 300 characters and is declared non-null both in DbType
		/// and through CanBeNull=false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GoodsName", DbType="NVarChar(300) NOT NULL", CanBeNull=false)]
		public string GoodsName
		{
			get
			{
				return this._GoodsName;
			}
			set
			{
				if ((this._GoodsName != value))
				{
					this.SendPropertyChanging();
					this._GoodsName = value;
					this.SendPropertyChanged("GoodsName");
				}
			}
		}
		
		/// <summary>
		/// The property name is spelled GoodsStandart, and the column and notification string match
		/// that spelling exactly. All three must change together if it is ever renamed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GoodsStandart", DbType="Decimal(6,2) NOT NULL")]
		public decimal GoodsStandart
		{
			get
			{
				return this._GoodsStandart;
			}
			set
			{
				if ((this._GoodsStandart != value))
				{
					this.SendPropertyChanging();
					this._GoodsStandart = value;
					this.SendPropertyChanged("GoodsStandart");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GoodsWeight", DbType="Decimal(6,2) NOT NULL")]
		public decimal GoodsWeight
		{
			get
			{
				return this._GoodsWeight;
			}
			set
			{
				if ((this._GoodsWeight != value))
				{
					this.SendPropertyChanging();
					this._GoodsWeight = value;
					this.SendPropertyChanged("GoodsWeight");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GoodsQty", DbType="Int NOT NULL")]
		public int GoodsQty
		{
			get
			{
				return this._GoodsQty;
			}
			set
			{
				if ((this._GoodsQty != value))
				{
					this.SendPropertyChanging();
					this._GoodsQty = value;
					this.SendPropertyChanged("GoodsQty");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cost", DbType="Decimal(24,2) NOT NULL")]
		public decimal Cost
		{
			get
			{
				return this._Cost;
			}
			set
			{
				if ((this._Cost != value))
				{
					this.SendPropertyChanging();
					this._Cost = value;
					this.SendPropertyChanged("Cost");
				}
			}
		}
		
		/// <summary>
		/// Nullable != compares presence as well as value. Null to null raises nothing; null to a
		/// date, or a date to null, raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BeginDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> BeginDate
		{
			get
			{
				return this._BeginDate;
			}
			set
			{
				// For example, with BeginDate null, assigning null again changes nothing, while
				// assigning any date fires PropertyChanging, stores it and fires PropertyChanged.
				if ((this._BeginDate != value))
				{
					this.SendPropertyChanging();
					this._BeginDate = value;
					this.SendPropertyChanged("BeginDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndDate", DbType="DateTime NOT NULL")]
		public System.DateTime EndDate
		{
			get
			{
				return this._EndDate;
			}
			set
			{
				if ((this._EndDate != value))
				{
					this.SendPropertyChanging();
					this._EndDate = value;
					this.SendPropertyChanged("EndDate");
				}
			}
		}
		
		/// <summary>
		/// This property sits between EndDate and LoanAmount, not next to its field
		/// _SoldProfitAmount. LINQ to SQL matches a property to its field through Storage, so the
		/// order of members does not matter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SoldProfitAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal SoldProfitAmount
		{
			get
			{
				return this._SoldProfitAmount;
			}
			set
			{
				if ((this._SoldProfitAmount != value))
				{
					this.SendPropertyChanging();
					this._SoldProfitAmount = value;
					this.SendPropertyChanged("SoldProfitAmount");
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
				if ((this._LoanAmount != value))
				{
					this.SendPropertyChanging();
					this._LoanAmount = value;
					this.SendPropertyChanged("LoanAmount");
				}
			}
		}
		
		/// <summary>
		/// MonthRate maps to Decimal(24,2), while DayRate below maps to Decimal(18,4). The two
		/// rates are stored at different scales.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonthRate", DbType="Decimal(24,2) NOT NULL")]
		public decimal MonthRate
		{
			get
			{
				return this._MonthRate;
			}
			set
			{
				if ((this._MonthRate != value))
				{
					this.SendPropertyChanging();
					this._MonthRate = value;
					this.SendPropertyChanged("MonthRate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DayRate", DbType="Decimal(18,4) NOT NULL")]
		public decimal DayRate
		{
			get
			{
				return this._DayRate;
			}
			set
			{
				if ((this._DayRate != value))
				{
					this.SendPropertyChanging();
					this._DayRate = value;
					this.SendPropertyChanged("DayRate");
				}
			}
		}
		
		/// <summary>
		/// CalcType and RateCalcType both map to NVarChar(50) NOT NULL columns, and both are
		/// declared non-null to LINQ to SQL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalcType", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string CalcType
		{
			get
			{
				return this._CalcType;
			}
			set
			{
				if ((this._CalcType != value))
				{
					this.SendPropertyChanging();
					this._CalcType = value;
					this.SendPropertyChanged("CalcType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoanType", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string LoanType
		{
			get
			{
				return this._LoanType;
			}
			set
			{
				if ((this._LoanType != value))
				{
					this.SendPropertyChanging();
					this._LoanType = value;
					this.SendPropertyChanged("LoanType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillMoney", DbType="Decimal(24,2) NOT NULL")]
		public decimal BillMoney
		{
			get
			{
				return this._BillMoney;
			}
			set
			{
				if ((this._BillMoney != value))
				{
					this.SendPropertyChanging();
					this._BillMoney = value;
					this.SendPropertyChanged("BillMoney");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillMoneyLoss", DbType="Decimal(24,2) ")]
		public decimal BillMoneyLoss
		{
			get
			{
				return this._BillMoneyLoss;
			}
			set
			{
				if ((this._BillMoneyLoss != value))
				{
					this.SendPropertyChanging();
					this._BillMoneyLoss = value;
					this.SendPropertyChanged("BillMoneyLoss");
				}
			}
		}
		
		/// <summary>
		/// The name is LostDayRate even though the neighbouring money fields use Loss. Queries and
		/// bindings must use this exact name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LostDayRate", DbType="Decimal(24,4) NOT NULL")]
		public decimal LostDayRate
		{
			get
			{
				return this._LostDayRate;
			}
			set
			{
				if ((this._LostDayRate != value))
				{
					this.SendPropertyChanging();
					this._LostDayRate = value;
					this.SendPropertyChanged("LostDayRate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WaitDay", DbType="Int NOT NULL")]
		public int WaitDay
		{
			get
			{
				return this._WaitDay;
			}
			set
			{
				if ((this._WaitDay != value))
				{
					this.SendPropertyChanging();
					this._WaitDay = value;
					this.SendPropertyChanged("WaitDay");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GiveAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal GiveAmount
		{
			get
			{
				return this._GiveAmount;
			}
			set
			{
				if ((this._GiveAmount != value))
				{
					this.SendPropertyChanging();
					this._GiveAmount = value;
					this.SendPropertyChanged("GiveAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GiveBillMoney", DbType="Decimal(24,2) NOT NULL")]
		public decimal GiveBillMoney
		{
			get
			{
				return this._GiveBillMoney;
			}
			set
			{
				if ((this._GiveBillMoney != value))
				{
					this.SendPropertyChanging();
					this._GiveBillMoney = value;
					this.SendPropertyChanged("GiveBillMoney");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GiveBillMoneyLoss", DbType="Decimal(24,2) ")]
		public decimal GiveBillMoneyLoss
		{
			get
			{
				return this._GiveBillMoneyLoss;
			}
			set
			{
				if ((this._GiveBillMoneyLoss != value))
				{
					this.SendPropertyChanging();
					this._GiveBillMoneyLoss = value;
					this.SendPropertyChanged("GiveBillMoneyLoss");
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
				if ((this._LossAmount != value))
				{
					this.SendPropertyChanging();
					this._LossAmount = value;
					this.SendPropertyChanged("LossAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InterestAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal InterestAmount
		{
			get
			{
				return this._InterestAmount;
			}
			set
			{
				if ((this._InterestAmount != value))
				{
					this.SendPropertyChanging();
					this._InterestAmount = value;
					this.SendPropertyChanged("InterestAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendCount", DbType="Int NOT NULL")]
		public int ExtendCount
		{
			get
			{
				return this._ExtendCount;
			}
			set
			{
				if ((this._ExtendCount != value))
				{
					this.SendPropertyChanging();
					this._ExtendCount = value;
					this.SendPropertyChanged("ExtendCount");
				}
			}
		}
		
		/// <summary>
		/// FinishDate and FinishDay are independent nullable columns. Setting one never touches the
		/// other, so callers keep them consistent themselves.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinishDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> FinishDate
		{
			get
			{
				return this._FinishDate;
			}
			set
			{
				if ((this._FinishDate != value))
				{
					this.SendPropertyChanging();
					this._FinishDate = value;
					this.SendPropertyChanged("FinishDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinishDay", DbType="Int")]
		public System.Nullable<int> FinishDay
		{
			get
			{
				return this._FinishDay;
			}
			set
			{
				// Nullable<int> comparison works like the DateTime case above: null and 0 differ,
				// so changing null to 0 raises both events.
				if ((this._FinishDay != value))
				{
					this.SendPropertyChanging();
					this._FinishDay = value;
					this.SendPropertyChanged("FinishDay");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastExtendDay", DbType="Int NOT NULL")]
		public int LastExtendDay
		{
			get
			{
				return this._LastExtendDay;
			}
			set
			{
				if ((this._LastExtendDay != value))
				{
					this.SendPropertyChanging();
					this._LastExtendDay = value;
					this.SendPropertyChanged("LastExtendDay");
				}
			}
		}
		
		/// <summary>
		/// The Status column holds at most 30 characters. HistoryStatus, further down, is a
		/// separate column with the same limits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsContact", DbType="Char(1) NOT NULL")]
		public char IsContact
		{
			get
			{
				return this._IsContact;
			}
			set
			{
				if ((this._IsContact != value))
				{
					this.SendPropertyChanging();
					this._IsContact = value;
					this.SendPropertyChanged("IsContact");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ContactDate
		{
			get
			{
				return this._ContactDate;
			}
			set
			{
				if ((this._ContactDate != value))
				{
					this.SendPropertyChanging();
					this._ContactDate = value;
					this.SendPropertyChanged("ContactDate");
				}
			}
		}
		
		/// <summary>
		/// The ContactNote column is NOT NULL and declared CanBeNull=false. Unlike Location, it
		/// needs a non-null string, which may be empty.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactNote", DbType="NVarChar(300) NOT NULL", CanBeNull=false)]
		public string ContactNote
		{
			get
			{
				return this._ContactNote;
			}
			set
			{
				if ((this._ContactNote != value))
				{
					this.SendPropertyChanging();
					this._ContactNote = value;
					this.SendPropertyChanged("ContactNote");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Location", DbType="NVarChar(300)")]
		public string Location
		{
			get
			{
				return this._Location;
			}
			set
			{
				if ((this._Location != value))
				{
					this.SendPropertyChanging();
					this._Location = value;
					this.SendPropertyChanged("Location");
				}
			}
		}
		
		/// <summary>
		/// OtherPersonRegNo allows up to 15 characters, while RegisterNo above allows 12. Each
		/// column has its own width.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OtherPersonRegNo", DbType="NVarChar(15)")]
		public string OtherPersonRegNo
		{
			get
			{
				return this._OtherPersonRegNo;
			}
			set
			{
				if ((this._OtherPersonRegNo != value))
				{
					this.SendPropertyChanging();
					this._OtherPersonRegNo = value;
					this.SendPropertyChanged("OtherPersonRegNo");
				}
			}
		}
		
		/// <summary>
		/// OtherPersonName maps to a NVarChar(75) column that allows NULL, so this string may stay
		/// null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OtherPersonName", DbType="NVarChar(75)")]
		public string OtherPersonName
		{
			get
			{
				return this._OtherPersonName;
			}
			set
			{
				if ((this._OtherPersonName != value))
				{
					this.SendPropertyChanging();
					this._OtherPersonName = value;
					this.SendPropertyChanged("OtherPersonName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalePrice", DbType="Decimal(24,2) NOT NULL")]
		public decimal SalePrice
		{
			get
			{
				return this._SalePrice;
			}
			set
			{
				if ((this._SalePrice != value))
				{
					this.SendPropertyChanging();
					this._SalePrice = value;
					this.SendPropertyChanged("SalePrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SoldPrice", DbType="Decimal(24,2) NOT NULL")]
		public decimal SoldPrice
		{
			get
			{
				return this._SoldPrice;
			}
			set
			{
				if ((this._SoldPrice != value))
				{
					this.SendPropertyChanging();
					this._SoldPrice = value;
					this.SendPropertyChanged("SoldPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SoldBy", DbType="Int NOT NULL")]
		public int SoldBy
		{
			get
			{
				return this._SoldBy;
			}
			set
			{
				if ((this._SoldBy != value))
				{
					this.SendPropertyChanging();
					this._SoldBy = value;
					this.SendPropertyChanged("SoldBy");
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
				if ((this._ModifiedDate != value))
				{
					this.SendPropertyChanging();
					this._ModifiedDate = value;
					this.SendPropertyChanged("ModifiedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DecreaseLossDay", DbType="Int NOT NULL")]
		public int DecreaseLossDay
		{
			get
			{
				return this._DecreaseLossDay;
			}
			set
			{
				if ((this._DecreaseLossDay != value))
				{
					this.SendPropertyChanging();
					this._DecreaseLossDay = value;
					this.SendPropertyChanged("DecreaseLossDay");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CloseMoney", DbType="Decimal(24,2) NOT NULL")]
		public decimal CloseMoney
		{
			get
			{
				return this._CloseMoney;
			}
			set
			{
				if ((this._CloseMoney != value))
				{
					this.SendPropertyChanging();
					this._CloseMoney = value;
					this.SendPropertyChanged("CloseMoney");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactStatus", DbType="INT")]
		public int ContactStatus
		{
			get
			{
				return this._ContactStatus;
			}
			set
			{
				if ((this._ContactStatus != value))
				{
					this.SendPropertyChanging();
					this._ContactStatus = value;
					this.SendPropertyChanged("ContactStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RateCalcType", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string RateCalcType
		{
			get
			{
				return this._RateCalcType;
			}
			set
			{
				if ((this._RateCalcType != value))
				{
					this.SendPropertyChanging();
					this._RateCalcType = value;
					this.SendPropertyChanged("RateCalcType");
				}
			}
		}
		
		/// <summary>
		/// RePaymentAmount, like the other money columns, maps to Decimal(24,2) NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RePaymentAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal RePaymentAmount
		{
			get
			{
				return this._RePaymentAmount;
			}
			set
			{
				if ((this._RePaymentAmount != value))
				{
					this.SendPropertyChanging();
					this._RePaymentAmount = value;
					this.SendPropertyChanged("RePaymentAmount");
				}
			}
		}
		
		/// <summary>
		/// TranID is a plain NOT NULL int column. Only BillHdrID carries the primary key and
		/// AutoSync settings.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TranID", DbType="Int NOT NULL")]
		public int TranID
		{
			get
			{
				return this._TranID;
			}
			set
			{
				if ((this._TranID != value))
				{
					this.SendPropertyChanging();
					this._TranID = value;
					this.SendPropertyChanged("TranID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HistoryStatus", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string HistoryStatus
		{
			get
			{
				return this._HistoryStatus;
			}
			set
			{
				if ((this._HistoryStatus != value))
				{
					this.SendPropertyChanging();
					this._HistoryStatus = value;
					this.SendPropertyChanged("HistoryStatus");
				}
			}
		}
		
		/// <summary>
		/// Part of INotifyPropertyChanging. The event stays null until a handler subscribes, and
		/// SendPropertyChanging checks for that.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Part of INotifyPropertyChanged. UI bindings and other listeners subscribe here to learn
		/// which property changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter routes through this protected virtual method, so a derived class can
		/// override it once to intercept or extend the before-change notice for all properties.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no handler attached, setters update fields silently.
			if ((this.PropertyChanging != null))
			{
				// Passes the shared empty-name args, so handlers cannot tell which property
				// triggered the call.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing notice, this one carries the property name, so each call allocates a
		/// new PropertyChangedEventArgs.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// With no subscriber, nothing is raised and the setter still completes normally.
			if ((this.PropertyChanged != null))
			{
				// Raised only after the field holds the new value, so a handler reading the
				// property here sees the updated value.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
