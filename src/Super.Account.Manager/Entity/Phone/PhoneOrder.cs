/*
 * Maps one row of the Phone.PhoneOrder table for LINQ to SQL in the same way as Currency: every
 * property except PaidPercent is bound to a column, read when the DataContext queries and written
 * on insert or update. Costs are split into cargo, item and other parts, and each part has its own
 * currency code and rate column. The class does no arithmetic, so any relation between TotalCost,
 * the parts and PaidAmount must be kept by the code that sets them. PaidPercent lives only in
 * memory.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace Super.Account.Manager.Entity.Phone
{
	[Table(Name="Phone.PhoneOrder")]
	public class PhoneOrder
	{
		private int _orderID;

		private string _orderNo;

		private DateTime _orderDate;

		private string _name;

		private string _status;

		private decimal _totalCost;

		private decimal _cargoCost;

		private decimal _itemCost;

		private decimal _otherCost;

		private int _cargoID;

		private string _cargoCurrency;

		private decimal _cargoCurrencyRate;

		private string _itemCurrency;

		private decimal _itemCurrencyRate;

		private string _otherCurrency;

		private decimal _otherCurrencyRate;

		private DateTime _cargoBeginDate;

		private DateTime _cargoEndDate;

		private int _packageCount;

		private decimal _totalWeight;

		private decimal _paidAmount;

		private int _createdBy;

		private DateTime _createdDate;

		private int _modifiedBy;

		private DateTime _modifiedDate;

		private int _paidPercent;

		/// <summary>
		/// The database identity generates OrderID, and AutoSync.OnInsert reads it back after
		/// insert. Leave it at 0 for new orders.
		/// </summary>
		[Column(Name="OrderID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int OrderID
		{
			get
			{
				return _orderID;
			}
			set
			{
				_orderID = value;
			}
		}

		/// <summary>
		/// Length limits are not enforced by the setter. An OrderNo longer than 20 characters is
		/// accepted here, and the error only comes from the database when changes are submitted.
		/// </summary>
		[Column(Name="OrderNo", DbType="Nvarchar(20) NOT NULL", CanBeNull=false)]
		public string OrderNo
		{
			get
			{
				return _orderNo;
			}
			set
			{
				_orderNo = value;
			}
		}

		[Column(Name="OrderDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime OrderDate
		{
			get
			{
				return _orderDate;
			}
			set
			{
				_orderDate = value;
			}
		}

		[Column(Name="Name", DbType="Nvarchar(150) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		[Column(Name="Status", DbType="Nvarchar(15) NOT NULL", CanBeNull=false)]
		public string Status
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;
			}
		}

		/// <summary>
		/// Decimal(24,2) keeps two fractional digits. A value such as 12.345 is stored as 12.35 and
		/// comes back rounded on the next load.
		/// </summary>
		[Column(Name="TotalCost", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal TotalCost
		{
			get
			{
				return _totalCost;
			}
			set
			{
				_totalCost = value;
			}
		}

		[Column(Name="CargoCost", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal CargoCost
		{
			get
			{
				return _cargoCost;
			}
			set
			{
				_cargoCost = value;
			}
		}

		[Column(Name="ItemCost", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal ItemCost
		{
			get
			{
				return _itemCost;
			}
			set
			{
				_itemCost = value;
			}
		}

		[Column(Name="OtherCost", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal OtherCost
		{
			get
			{
				return _otherCost;
			}
			set
			{
				_otherCost = value;
			}
		}

		[Column(Name="CargoID", DbType="Int NOT NULL", CanBeNull=false)]
		public int CargoID
		{
			get
			{
				return _cargoID;
			}
			set
			{
				_cargoID = value;
			}
		}

		/// <summary>
		/// The currency is held as a text code with the same 10-character width as
		/// Currency.ShortName, not as a CurrencyID. Its rate is stored beside it, so later edits to
		/// a Currency row do not change this order's stored values.
		/// </summary>
		[Column(Name="CargoCurrency", DbType="Nvarchar(10) NOT NULL", CanBeNull=false)]
		public string CargoCurrency
		{
			get
			{
				return _cargoCurrency;
			}
			set
			{
				_cargoCurrency = value;
			}
		}

		/// <summary>
		/// Rates use the same two-decimal scale, so a rate of 1.2345 is saved as 1.23. Any
		/// calculation that uses the reloaded rate sees the rounded figure.
		/// </summary>
		[Column(Name="CargoCurrencyRate", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal CargoCurrencyRate
		{
			get
			{
				return _cargoCurrencyRate;
			}
			set
			{
				_cargoCurrencyRate = value;
			}
		}

		[Column(Name="ItemCurrency", DbType="Nvarchar(10) NOT NULL", CanBeNull=false)]
		public string ItemCurrency
		{
			get
			{
				return _itemCurrency;
			}
			set
			{
				_itemCurrency = value;
			}
		}

		[Column(Name="ItemCurrencyRate", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal ItemCurrencyRate
		{
			get
			{
				return _itemCurrencyRate;
			}
			set
			{
				_itemCurrencyRate = value;
			}
		}

		[Column(Name="OtherCurrency", DbType="Nvarchar(10) NOT NULL", CanBeNull=false)]
		public string OtherCurrency
		{
			get
			{
				return _otherCurrency;
			}
			set
			{
				_otherCurrency = value;
			}
		}

		[Column(Name="OtherCurrencyRate", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal OtherCurrencyRate
		{
			get
			{
				return _otherCurrencyRate;
			}
			set
			{
				_otherCurrencyRate = value;
			}
		}

		/// <summary>
		/// Both cargo dates are NOT NULL DateTime columns, so each must hold a date inside SQL
		/// DateTime's range before insert, even when no real cargo date is known. The default
		/// DateTime.MinValue is rejected.
		/// </summary>
		[Column(Name="CargoBeginDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime CargoBeginDate
		{
			get
			{
				return _cargoBeginDate;
			}
			set
			{
				_cargoBeginDate = value;
			}
		}

		[Column(Name="CargoEndDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime CargoEndDate
		{
			get
			{
				return _cargoEndDate;
			}
			set
			{
				_cargoEndDate = value;
			}
		}

		[Column(Name="PackageCount", DbType="Int NOT NULL", CanBeNull=false)]
		public int PackageCount
		{
			get
			{
				return _packageCount;
			}
			set
			{
				_packageCount = value;
			}
		}

		[Column(Name="TotalWeight", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal TotalWeight
		{
			get
			{
				return _totalWeight;
			}
			set
			{
				_totalWeight = value;
			}
		}

		[Column(Name="PaidAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal PaidAmount
		{
			get
			{
				return _paidAmount;
			}
			set
			{
				_paidAmount = value;
			}
		}

		[Column(Name="CreatedBy", DbType="Int NOT NULL", CanBeNull=false)]
		public int CreatedBy
		{
			get
			{
				return _createdBy;
			}
			set
			{
				_createdBy = value;
			}
		}

		[Column(Name="CreatedDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime CreatedDate
		{
			get
			{
				return _createdDate;
			}
			set
			{
				_createdDate = value;
			}
		}

		[Column(Name="ModifiedBy", DbType="Int NOT NULL", CanBeNull=false)]
		public int ModifiedBy
		{
			get
			{
				return _modifiedBy;
			}
			set
			{
				_modifiedBy = value;
			}
		}

		[Column(Name="ModifiedDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime ModifiedDate
		{
			get
			{
				return _modifiedDate;
			}
			set
			{
				_modifiedDate = value;
			}
		}

		/// <summary>
		/// PaidPercent has no Column attribute, so it is never loaded or saved. It reads 0 on every
		/// freshly queried order until code sets it.
		/// </summary>
		public int PaidPercent
		{
			get
			{
				return _paidPercent;
			}
			set
			{
				_paidPercent = value;
			}
		}

		/// <summary>
		/// LINQ to SQL creates entities through this parameterless constructor and then fills the
		/// columns through the property setters.
		/// </summary>
		public PhoneOrder()
		{
		}
	}
}
