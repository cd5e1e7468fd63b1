/*
 * Maps one row of the Pos.InvoiceDtl table to a LINQ to SQL entity. Each property reads and writes
 * the private field named in its Column attribute's Storage. Every setter first compares the
 * incoming value with the stored one. Only when they differ does it call SendPropertyChanging,
 * assign the field, then call SendPropertyChanged with the property name, so a change tracker sees
 * the old value before it is overwritten.
 */
#pragma warning disable 1591

namespace Super.Account.Manager
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Pos.InvoiceDtl")]
	public class InvoiceDtl : INotifyPropertyChanging, INotifyPropertyChanged
	{
		//Define Changing and Changed Events.
		public event PropertyChangingEventHandler PropertyChanging;
		/// <summary>
		/// Both events stay null until a subscriber attaches; the Send methods check for null, so
		/// an entity with no listeners updates silently.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// raise, so those listeners learn that some property is about to change but not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private long _InvoiceDtlID;
		private long _InvoiceID;
		private int _ItemID;
		private decimal _Price;
		private decimal _Qty;
		private decimal _DiscountAmount;
		private decimal _VatAmount;
		private decimal _CityAmount;
		private decimal _TotalAmount;
		private System.DateTime _CreatedDate;
		private int _CreatedBy;

		#region Column Definition
		/// <summary>
		/// The database assigns this identity key on insert, and AutoSync.OnInsert has LINQ to SQL
		/// read the generated value back into _InvoiceDtlID once the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_InvoiceDtlID", AutoSync=AutoSync.OnInsert, DbType="BIGINT NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long InvoiceDtlID
		{
			get
			{
				return _InvoiceDtlID;
			}
			set
			{
				// Setting a property to its current value skips both events; every setter below
				// uses the same guard.
				if (_InvoiceDtlID != value)
				{
					this.SendPropertyChanging();
					this._InvoiceDtlID = value;
					this.SendPropertyChanged("InvoiceDtlID");
				}
			}
		}

		/// <summary>
		/// Unlike the key above, this column is not database-generated, so the caller supplies it;
		/// a long left unset is zero.
		/// </summary>
		[global::System.Data.Linq.Mapping.Column(Storage="_InvoiceID", DbType="BIGINT NOT NULL")]
		public long InvoiceID
		{
			get
			{
				return _InvoiceID;
			}
			set
			{
				if (_InvoiceID != value)
				{
					this.SendPropertyChanging();
					this._InvoiceID = value;
					this.SendPropertyChanged("InvoiceID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.Column(Storage="_ItemID", DbType="Int NOT NULL")]
		public int ItemID
		{
			get
			{
				return _ItemID;
			}
			set
			{
				if (_ItemID != value)
				{
					this.SendPropertyChanging();
					this._ItemID = value;
					this.SendPropertyChanged("ItemID");
				}
			}
		}

		/// <summary>
		/// Price and the four amount columns below are declared Decimal(24,2), so the database
		/// keeps two fractional digits even though the decimal field can hold more.
		/// </summary>
		[global::System.Data.Linq.Mapping.Column(Storage="_Price", DbType="Decimal(24,2) NOT NULL")]
		public decimal Price
		{
			get
			{
				return _Price;
			}
			set
			{
				if (_Price != value)
				{
					this.SendPropertyChanging();
					this._Price = value;
					this.SendPropertyChanged("Price");
				}
			}
		}

		[global::System.Data.Linq.Mapping.Column(Storage="_Qty", DbType="Decimal(24,2) NOT NULL")]
		public decimal Qty
		{
			get
			{
				return _Qty;
			}
			set
			{
				if (_Qty != value)
				{
					this.SendPropertyChanging();
					this._Qty = value;
					this.SendPropertyChanged("Qty");
				}
			}
		}

		[global::System.Data.Linq.Mapping.Column(Storage="_DiscountAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal DiscountAmount
		{
			get
			{
				return _DiscountAmount;
			}
			set
			{
				if (_DiscountAmount != value)
				{
					this.SendPropertyChanging();
					this._DiscountAmount = value;
					this.SendPropertyChanged("DiscountAmount");
				}
			}
		}

		[global::System.Data.Linq.Mapping.Column(Storage="_VatAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal VatAmount
		{
			get
			{
				return _VatAmount;
			}
			set
			{
				if (_VatAmount != value)
				{
					this.SendPropertyChanging();
					this._VatAmount = value;
					this.SendPropertyChanged("VatAmount");
				}
			}
		}

		[global::System.Data.Linq.Mapping.Column(Storage="_CityAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal CityAmount
		{
			get
			{
				return _CityAmount;
			}
			set
			{
				if (_CityAmount != value)
				{
					this.SendPropertyChanging();
					this._CityAmount = value;
					this.SendPropertyChanged("CityAmount");
				}
			}
		}

		[global::System.Data.Linq.Mapping.Column(Storage="_TotalAmount", DbType="Decimal(24,2) NOT NULL")]
		public decimal TotalAmount
		{
			get
			{
				return _TotalAmount;
			}
			set
			{
				if (_TotalAmount != value)
				{
					this.SendPropertyChanging();
					this._TotalAmount = value;
					this.SendPropertyChanged("TotalAmount");
				}
			}
		}

		[global::System.Data.Linq.Mapping.Column(Storage="_CreatedDate", DbType="DATETIME NOT NULL")]
		public System.DateTime CreatedDate
		{
			get
			{
				return _CreatedDate;
			}
			set
			{
				if (_CreatedDate != value)
				{
					this.SendPropertyChanging();
					this._CreatedDate = value;
					this.SendPropertyChanged("CreatedDate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.Column(Storage="_CreatedBy", DbType="int NOT NULL")]
		public int CreatedBy
		{
			get
			{
				return _CreatedBy;
			}
			set
			{
				if (_CreatedBy != value)
				{
					this.SendPropertyChanging();
					this._CreatedBy = value;
					this.SendPropertyChanged("CreatedBy");
				}
			}
		}
		#endregion
		/// <summary>
		/// Leaves every field at its default: zero for numbers and DateTime.MinValue for
		/// CreatedDate, which lies before the earliest SQL DATETIME value, so CreatedDate needs a
		/// value before insert.
		/// </summary>
		public InvoiceDtl()
		{
		}

		/// <summary>
		/// Raised before a field is assigned, so a handler can still read the old value through the
		/// property.
		/// </summary>
		protected virtual void SendPropertyChanging() 
		{
			if ((this.PropertyChanging != null)) 
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Raised after the assignment with the property's name; a new args object is built per
		/// call because the name varies.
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
