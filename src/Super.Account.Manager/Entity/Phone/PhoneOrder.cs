using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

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

		[Column(Name="OrderID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int OrderID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _orderID;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_orderID = value;
			}
		}

		[Column(Name="OrderNo", DbType="Nvarchar(20) NOT NULL", CanBeNull=false)]
		public string OrderNo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _orderNo;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_orderNo = value;
			}
		}

		[Column(Name="OrderDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime OrderDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _orderDate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_orderDate = value;
			}
		}

		[Column(Name="Name", DbType="Nvarchar(150) NOT NULL", CanBeNull=false)]
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_name = value;
			}
		}

		[Column(Name="Status", DbType="Nvarchar(15) NOT NULL", CanBeNull=false)]
		public string Status
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _status;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_status = value;
			}
		}

		[Column(Name="TotalCost", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal TotalCost
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _totalCost;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_totalCost = value;
			}
		}

		[Column(Name="CargoCost", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal CargoCost
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _cargoCost;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_cargoCost = value;
			}
		}

		[Column(Name="ItemCost", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal ItemCost
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _itemCost;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_itemCost = value;
			}
		}

		[Column(Name="OtherCost", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal OtherCost
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _otherCost;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_otherCost = value;
			}
		}

		[Column(Name="CargoID", DbType="Int NOT NULL", CanBeNull=false)]
		public int CargoID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _cargoID;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_cargoID = value;
			}
		}

		[Column(Name="CargoCurrency", DbType="Nvarchar(10) NOT NULL", CanBeNull=false)]
		public string CargoCurrency
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _cargoCurrency;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_cargoCurrency = value;
			}
		}

		[Column(Name="CargoCurrencyRate", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal CargoCurrencyRate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _cargoCurrencyRate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_cargoCurrencyRate = value;
			}
		}

		[Column(Name="ItemCurrency", DbType="Nvarchar(10) NOT NULL", CanBeNull=false)]
		public string ItemCurrency
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _itemCurrency;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_itemCurrency = value;
			}
		}

		[Column(Name="ItemCurrencyRate", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal ItemCurrencyRate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _itemCurrencyRate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_itemCurrencyRate = value;
			}
		}

		[Column(Name="OtherCurrency", DbType="Nvarchar(10) NOT NULL", CanBeNull=false)]
		public string OtherCurrency
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _otherCurrency;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_otherCurrency = value;
			}
		}

		[Column(Name="OtherCurrencyRate", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal OtherCurrencyRate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _otherCurrencyRate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_otherCurrencyRate = value;
			}
		}

		[Column(Name="CargoBeginDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime CargoBeginDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _cargoBeginDate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_cargoBeginDate = value;
			}
		}

		[Column(Name="CargoEndDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime CargoEndDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _cargoEndDate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_cargoEndDate = value;
			}
		}

		[Column(Name="PackageCount", DbType="Int NOT NULL", CanBeNull=false)]
		public int PackageCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _packageCount;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_packageCount = value;
			}
		}

		[Column(Name="TotalWeight", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal TotalWeight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _totalWeight;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_totalWeight = value;
			}
		}

		[Column(Name="PaidAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal PaidAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _paidAmount;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_paidAmount = value;
			}
		}

		[Column(Name="CreatedBy", DbType="Int NOT NULL", CanBeNull=false)]
		public int CreatedBy
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _createdBy;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_createdBy = value;
			}
		}

		[Column(Name="CreatedDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime CreatedDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _createdDate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_createdDate = value;
			}
		}

		[Column(Name="ModifiedBy", DbType="Int NOT NULL", CanBeNull=false)]
		public int ModifiedBy
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _modifiedBy;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_modifiedBy = value;
			}
		}

		[Column(Name="ModifiedDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime ModifiedDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _modifiedDate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_modifiedDate = value;
			}
		}

		public int PaidPercent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _paidPercent;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_paidPercent = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PhoneOrder()
		{
		}
	}
}
