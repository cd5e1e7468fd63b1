using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.CompilerServices;

namespace Super.Account.Manager.Entity.Phone
{
	[Table(Name = "Phone.PhoneOrderItem")]
	public class PhoneOrderItem
	{
		private int orderItemId;

		private int orderId;

		private string barCode;

		private string type;

		private int supplierId;

		private int customerId;

		private int markId;

		private string serialCode;

		private string phone;

		private string color;

		private string size;

		private string running;

		private string chap;

		private string isReturn;

		private string isNew;

		private decimal price;

		private decimal salePrice;

		private string status;

		private int createdBy;

		private DateTime createdDate;

		private int modifiedBy;

		private DateTime modifiedDate;

		[Column(Name = "OrderItemID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public int OrderItemID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return orderItemId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				orderItemId = value;
			}
		}

		[Column(Name = "OrderID", DbType = "Int NOT NULL", CanBeNull = false)]
		public int OrderID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return orderId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				orderId = value;
			}
		}

		[Column(Name = "BarCode", DbType = "NVarChar(75) NOT NULL", CanBeNull = false)]
		public string BarCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return barCode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				barCode = value;
			}
		}

		[Column(Name = "Type", DbType = "NVarChar(30) NOT NULL", CanBeNull = false)]
		public string Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return type;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				type = value;
			}
		}

		[Column(Name = "SupplierID", DbType = "Int NOT NULL", CanBeNull = false)]
		public int SupplierID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return supplierId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				supplierId = value;
			}
		}

		[Column(Name = "CustomerID", DbType = "Int NOT NULL", CanBeNull = false)]
		public int CustomerID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return customerId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				customerId = value;
			}
		}

		[Column(Name = "MarkID", DbType = "Int NOT NULL", CanBeNull = false)]
		public int MarkID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return markId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				markId = value;
			}
		}

		[Column(Name = "SerialCode", DbType = "NVarChar(30) NOT NULL", CanBeNull = false)]
		public string SerialCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return serialCode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				serialCode = value;
			}
		}

		[Column(Name = "Phone", DbType = "NVarChar(30) NOT NULL", CanBeNull = false)]
		public string Phone
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return phone;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				phone = value;
			}
		}

		[Column(Name = "Color", DbType = "NVarChar(15) NOT NULL", CanBeNull = false)]
		public string Color
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return color;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				color = value;
			}
		}

		[Column(Name = "Size", DbType = "NVarChar(15) NOT NULL", CanBeNull = false)]
		public string Size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return size;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				size = value;
			}
		}

		[Column(Name = "Running", DbType = "NVarChar(30) NOT NULL", CanBeNull = false)]
		public string Running
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return running;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				running = value;
			}
		}

		[Column(Name = "Chap", DbType = "NVarChar(30) NOT NULL", CanBeNull = false)]
		public string Chap
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return chap;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				chap = value;
			}
		}

		[Column(Name = "IsReturn", DbType = "NVarChar(1) NOT NULL", CanBeNull = false)]
		public string IsReturn
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isReturn;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isReturn = value;
			}
		}

		[Column(Name = "IsNew", DbType = "NVarChar(1) NOT NULL", CanBeNull = false)]
		public string IsNew
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isNew;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isNew = value;
			}
		}

		[Column(Name = "Price", DbType = "Decimal(24, 2) NOT NULL", CanBeNull = false)]
		public decimal Price
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return price;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				price = value;
			}
		}

		[Column(Name = "SalePrice", DbType = "Decimal(24, 2) NOT NULL", CanBeNull = false)]
		public decimal SalePrice
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return salePrice;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				salePrice = value;
			}
		}

		[Column(Name = "Status", DbType = "NVarChar(30) NOT NULL", CanBeNull = false)]
		public string Status
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return status;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				status = value;
			}
		}

		[Column(Name = "CreatedBy", DbType = "Int NOT NULL", CanBeNull = false)]
		public int CreatedBy
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return createdBy;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				createdBy = value;
			}
		}

		[Column(Name = "CreatedDate", DbType = "DateTime NOT NULL", CanBeNull = false)]
		public DateTime CreatedDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return createdDate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				createdDate = value;
			}
		}

		[Column(Name = "ModifiedBy", DbType = "Int NOT NULL", CanBeNull = false)]
		public int ModifiedBy
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return modifiedBy;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				modifiedBy = value;
			}
		}

		[Column(Name = "ModifiedDate", DbType = "DateTime NOT NULL", CanBeNull = false)]
		public DateTime ModifiedDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return modifiedDate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				modifiedDate = value;
			}
		}
	}
}
