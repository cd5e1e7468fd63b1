/*
 * Maps rows of the Info.Item table to objects through LINQ to SQL attributes, each mapped property
 * naming its private backing field in its Column attribute. Every mapped setter compares the new
 * value with the stored one and, only when they differ, raises PropertyChanging, stores the value,
 * then raises PropertyChanged, so subscribers see the object just before and just after each edit.
 * Handlers for both events live in private delegate fields that the custom add and remove
 * accessors update with lock-free compare-and-swap loops.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Threading;

namespace Super.Account.Manager
{
	[Table(Name = "Info.Item")]
	public class Item : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging raise, so
		/// no allocation happens per change, but subscribers cannot tell from it which property is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs;

		private int _ItemID;

		private string _Code;

		private string _Name;

		private int _ItemGroupID;

		private int _MeasureID;

		private decimal _Cost;

		private decimal _Price;

		private decimal _SalePrice;

		private int _CreatedBy;

		private DateTime _CreatedDate;

		private int _ModifiedBy;

		private DateTime _ModifiedDate;

		private string _BarCode;

		private string _ClassificationCode;

		private string _Status;

		private PropertyChangingEventHandler propertyChangingHandler;

		private PropertyChangedEventHandler propertyChangedHandler;

		/// <summary>
		/// Status has no Column attribute, so LINQ to SQL does not map it, and its setter stores
		/// the value without raising either event.
		/// </summary>
		public string Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				this._Status = value;
			}
		}

		/// <summary>
		/// The database generates this identity key, and AutoSync.OnInsert has LINQ to SQL copy the
		/// generated value back into the object after an insert.
		/// </summary>
		[Column(Storage = "_ItemID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public int ItemID
		{
			get
			{
				return this._ItemID;
			}
			set
			{
				if (this._ItemID != value)
				{
					this.SendPropertyChanging();
					this._ItemID = value;
					// The name passed to PropertyChanged is fetched from Localization.Global by a
					// numeric key rather than written as a literal, so subscribers that match on
					// names depend on what that lookup returns.
					this.SendPropertyChanged(Localization.Global.GetString(3958));
				}
			}
		}

		[Column(Storage = "_Code", DbType = "NVarChar(30) NOT NULL", CanBeNull = false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// String != compares by value, so assigning an equal string, or null over null,
				// raises no events.
				if (this._Code != value)
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged(Localization.Global.GetString(3104));
				}
			}
		}

		[Column(Storage = "_Name", DbType = "NVarChar(75) NOT NULL", CanBeNull = false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if (this._Name != value)
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged(Localization.Global.GetString(3116));
				}
			}
		}

		[Column(Storage = "_ItemGroupID", DbType = "Int NOT NULL")]
		public int ItemGroupID
		{
			get
			{
				return this._ItemGroupID;
			}
			set
			{
				if (this._ItemGroupID != value)
				{
					this.SendPropertyChanging();
					this._ItemGroupID = value;
					this.SendPropertyChanged(Localization.Global.GetString(3974));
				}
			}
		}

		[Column(Storage = "_MeasureID", DbType = "Int NOT NULL")]
		public int MeasureID
		{
			get
			{
				return this._MeasureID;
			}
			set
			{
				if (this._MeasureID != value)
				{
					this.SendPropertyChanging();
					this._MeasureID = value;
					this.SendPropertyChanged(Localization.Global.GetString(4000));
				}
			}
		}

		/// <summary>
		/// Cost, Price and SalePrice all map to Decimal(24,2) NOT NULL columns, and decimal !=
		/// compares numerically, so 5.0m replacing 5.00m raises nothing.
		/// </summary>
		[Column(Storage = "_Cost", DbType = "Decimal(24,2) NOT NULL")]
		public decimal Cost
		{
			get
			{
				return this._Cost;
			}
			set
			{
				if (this._Cost != value)
				{
					this.SendPropertyChanging();
					this._Cost = value;
					this.SendPropertyChanged(Localization.Global.GetString(4022));
				}
			}
		}

		[Column(Storage = "_Price", DbType = "Decimal(24,2) NOT NULL")]
		public decimal Price
		{
			get
			{
				return this._Price;
			}
			set
			{
				if (this._Price != value)
				{
					this.SendPropertyChanging();
					this._Price = value;
					this.SendPropertyChanged(Localization.Global.GetString(4034));
				}
			}
		}

		[Column(Storage = "_SalePrice", DbType = "Decimal(24,2) NOT NULL")]
		public decimal SalePrice
		{
			get
			{
				return this._SalePrice;
			}
			set
			{
				if (this._SalePrice != value)
				{
					this.SendPropertyChanging();
					this._SalePrice = value;
					this.SendPropertyChanged(Localization.Global.GetString(4048));
				}
			}
		}

		[Column(Storage = "_CreatedBy", DbType = "Int NOT NULL")]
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
					this.SendPropertyChanged(Localization.Global.GetString(3276));
				}
			}
		}

		[Column(Storage = "_CreatedDate", DbType = "DateTime NOT NULL")]
		public DateTime CreatedDate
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
					this.SendPropertyChanged(Localization.Global.GetString(3298));
				}
			}
		}

		[Column(Storage = "_ModifiedBy", DbType = "Int NOT NULL")]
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
					this.SendPropertyChanged(Localization.Global.GetString(3324));
				}
			}
		}

		[Column(Storage = "_ModifiedDate", DbType = "DateTime NOT NULL")]
		public DateTime ModifiedDate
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
					this.SendPropertyChanged(Localization.Global.GetString(3348));
				}
			}
		}

		/// <summary>
		/// BarCode and ClassificationCode are the only string columns declared nullable, so null is
		/// an allowed stored value for them.
		/// </summary>
		[Column(Storage = "_BarCode", DbType = "NVarChar(20)", CanBeNull = true)]
		public string BarCode
		{
			get
			{
				return this._BarCode;
			}
			set
			{
				if (this._BarCode != value)
				{
					this.SendPropertyChanging();
					this._BarCode = value;
					this.SendPropertyChanged(Localization.Global.GetString(4070));
				}
			}
		}

		[Column(Storage = "_ClassificationCode", DbType = "NVarChar(20)", CanBeNull = true)]
		public string ClassificationCode
		{
			get
			{
				return this._ClassificationCode;
			}
			set
			{
				if (this._ClassificationCode != value)
				{
					this.SendPropertyChanging();
					this._ClassificationCode = value;
					this.SendPropertyChanged(Localization.Global.GetString(4088));
				}
			}
		}

		/// <summary>
		/// Fields keep their defaults here, so Code and Name start as null even though their
		/// columns are NOT NULL.
		/// </summary>
		public Item()
		{
		}

		static Item()
		{
			emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		}

		/// <summary>
		/// Sends the shared empty-name args rather than a property name; nothing is raised when no
		/// handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if (this.propertyChangingHandler != null)
			{
				this.propertyChangingHandler(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike the changing event, a fresh args object is built per raise so it can carry the
		/// name from the setter.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if (this.propertyChangedHandler != null)
			{
				this.propertyChangedHandler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				PropertyChangingEventHandler expected;
				// Takes a snapshot of the handler list; the loop retries until no other thread
				// replaced the field between the snapshot and the swap.
				PropertyChangingEventHandler current = this.propertyChangingHandler;
				do
				{
					expected = current;
					// Delegate.Combine builds a new delegate rather than changing the old one, so
					// a snapshot held by another thread stays valid.
					PropertyChangingEventHandler updated = (PropertyChangingEventHandler)Delegate.Combine(expected, value);
					// CompareExchange writes updated only if the field still equals expected and
					// returns what it found; if thread B added a handler after A's snapshot, A
					// gets B's list back, loops, and combines onto it, so neither addition is
					// lost.
					current = Interlocked.CompareExchange<PropertyChangingEventHandler>(ref this.propertyChangingHandler, updated, expected);
				}
				while ((object)current != (object)expected);
			}
			remove
			{
				PropertyChangingEventHandler expected;
				PropertyChangingEventHandler current = this.propertyChangingHandler;
				do
				{
					expected = current;
					// Delegate.Remove drops the last matching entry; removing a handler that is
					// not attached leaves the list as it was, and removing the only one yields
					// null.
					PropertyChangingEventHandler updated = (PropertyChangingEventHandler)Delegate.Remove(expected, value);
					current = Interlocked.CompareExchange<PropertyChangingEventHandler>(ref this.propertyChangingHandler, updated, expected);
				}
				while ((object)current != (object)expected);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler expected;
				// Same compare-and-swap pattern as PropertyChanging, applied to the
				// changed-handler field.
				PropertyChangedEventHandler current = this.propertyChangedHandler;
				do
				{
					expected = current;
					PropertyChangedEventHandler updated = (PropertyChangedEventHandler)Delegate.Combine(expected, value);
					current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChangedHandler, updated, expected);
				}
				while ((object)current != (object)expected);
			}
			remove
			{
				PropertyChangedEventHandler expected;
				PropertyChangedEventHandler current = this.propertyChangedHandler;
				do
				{
					expected = current;
					// Delegate.Remove follows the same rules here, returning null once the last
					// handler is gone, which makes SendPropertyChanged skip raising.
					PropertyChangedEventHandler updated = (PropertyChangedEventHandler)Delegate.Remove(expected, value);
					current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChangedHandler, updated, expected);
				}
				while ((object)current != (object)expected);
			}
		}
	}
}
