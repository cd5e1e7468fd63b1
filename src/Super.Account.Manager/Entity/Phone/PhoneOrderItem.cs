/*
 * Maps one row of the Phone.PhoneOrderItem table to an object for LINQ to SQL. Each property only
 * reads or writes its backing field, with no checks or change notification. A DataContext fills
 * these fields when it reads rows and sends them back in inserts and updates, so the Column
 * attributes are the contract with the schema.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Phone
{
	/// <summary>
	/// The class has no INotifyPropertyChanging, so a DataContext keeps a copy of each tracked
	/// item's original values to detect edits. No column sets UpdateCheck, so each column's
	/// original value is part of the optimistic concurrency check on update.
	/// </summary>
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

		/// <summary>
		/// The database assigns this identity value on insert, and AutoSync.OnInsert copies it back
		/// into the property after SubmitChanges. Any value set before inserting is not written.
		/// </summary>
		[Column(Name = "OrderItemID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public int OrderItemID
		{
			get
			{
				return orderItemId;
			}
			set
			{
				orderItemId = value;
			}
		}

		[Column(Name = "OrderID", DbType = "Int NOT NULL", CanBeNull = false)]
		public int OrderID
		{
			get
			{
				return orderId;
			}
			set
			{
				orderId = value;
			}
		}

		/// <summary>
		/// The setter accepts null and strings of any length, but the column is NOT NULL and holds
		/// at most 75 characters. The other string columns have the same limits at their own sizes.
		/// </summary>
		[Column(Name = "BarCode", DbType = "NVarChar(75) NOT NULL", CanBeNull = false)]
		public string BarCode
		{
			get
			{
				return barCode;
			}
			set
			{
				barCode = value;
			}
		}

		[Column(Name = "Type", DbType = "NVarChar(30) NOT NULL", CanBeNull = false)]
		public string Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		[Column(Name = "SupplierID", DbType = "Int NOT NULL", CanBeNull = false)]
		public int SupplierID
		{
			get
			{
				return supplierId;
			}
			set
			{
				supplierId = value;
			}
		}

		[Column(Name = "CustomerID", DbType = "Int NOT NULL", CanBeNull = false)]
		public int CustomerID
		{
			get
			{
				return customerId;
			}
			set
			{
				customerId = value;
			}
		}

		[Column(Name = "MarkID", DbType = "Int NOT NULL", CanBeNull = false)]
		public int MarkID
		{
			get
			{
				return markId;
			}
			set
			{
				markId = value;
			}
		}

		[Column(Name = "SerialCode", DbType = "NVarChar(30) NOT NULL", CanBeNull = false)]
		public string SerialCode
		{
			get
			{
				return serialCode;
			}
			set
			{
				serialCode = value;
			}
		}

		[Column(Name = "Phone", DbType = "NVarChar(30) NOT NULL", CanBeNull = false)]
		public string Phone
		{
			get
			{
				return phone;
			}
			set
			{
				phone = value;
			}
		}

		[Column(Name = "Color", DbType = "NVarChar(15) NOT NULL", CanBeNull = false)]
		public string Color
		{
			get
			{
				return color;
			}
			set
			{
				color = value;
			}
		}

		[Column(Name = "Size", DbType = "NVarChar(15) NOT NULL", CanBeNull = false)]
		public string Size
		{
			get
			{
				return size;
			}
			set
			{
				size = value;
			}
		}

		[Column(Name = "Running", DbType = "NVarChar(30) NOT NULL", CanBeNull = false)]
		public string Running
		{
			get
			{
				return running;
			}
			set
			{
				running = value;
			}
		}

		[Column(Name = "Chap", DbType = "NVarChar(30) NOT NULL", CanBeNull = false)]
		public string Chap
		{
			get
			{
				return chap;
			}
			set
			{
				chap = value;
			}
		}

		/// <summary>
		/// This is a one-character string flag, not a bool, and it cannot be null or longer than
		/// one character when saved. IsNew below follows the same rule.
		/// </summary>
		[Column(Name = "IsReturn", DbType = "NVarChar(1) NOT NULL", CanBeNull = false)]
		public string IsReturn
		{
			get
			{
				return isReturn;
			}
			set
			{
				isReturn = value;
			}
		}

		[Column(Name = "IsNew", DbType = "NVarChar(1) NOT NULL", CanBeNull = false)]
		public string IsNew
		{
			get
			{
				return isNew;
			}
			set
			{
				isNew = value;
			}
		}

		/// <summary>
		/// The column keeps two decimal places, so fractional digits past the second are not stored
		/// as given. SalePrice uses the same type.
		/// </summary>
		[Column(Name = "Price", DbType = "Decimal(24, 2) NOT NULL", CanBeNull = false)]
		public decimal Price
		{
			get
			{
				return price;
			}
			set
			{
				price = value;
			}
		}

		[Column(Name = "SalePrice", DbType = "Decimal(24, 2) NOT NULL", CanBeNull = false)]
		public decimal SalePrice
		{
			get
			{
				return salePrice;
			}
			set
			{
				salePrice = value;
			}
		}

		[Column(Name = "Status", DbType = "NVarChar(30) NOT NULL", CanBeNull = false)]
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

		[Column(Name = "CreatedBy", DbType = "Int NOT NULL", CanBeNull = false)]
		public int CreatedBy
		{
			get
			{
				return createdBy;
			}
			set
			{
				createdBy = value;
			}
		}

		/// <summary>
		/// DateTime is a value type, so an unset field holds DateTime.MinValue (year 1). That is
		/// earlier than the SQL datetime type allows, so set this before inserting.
		/// </summary>
		[Column(Name = "CreatedDate", DbType = "DateTime NOT NULL", CanBeNull = false)]
		public DateTime CreatedDate
		{
			get
			{
				return createdDate;
			}
			set
			{
				createdDate = value;
			}
		}

		[Column(Name = "ModifiedBy", DbType = "Int NOT NULL", CanBeNull = false)]
		public int ModifiedBy
		{
			get
			{
				return modifiedBy;
			}
			set
			{
				modifiedBy = value;
			}
		}

		/// <summary>
		/// The same unset-value limit applies here. It also applies on update, because this column
		/// is written back along with the others.
		/// </summary>
		[Column(Name = "ModifiedDate", DbType = "DateTime NOT NULL", CanBeNull = false)]
		public DateTime ModifiedDate
		{
			get
			{
				return modifiedDate;
			}
			set
			{
				modifiedDate = value;
			}
		}
	}
}
