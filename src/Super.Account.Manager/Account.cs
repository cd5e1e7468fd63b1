/*
 * Maps one row of the System.Account table for LINQ to SQL and reports each property change to
 * listeners. Every setter compares the new value with the stored one and, only when they differ,
 * raises PropertyChanging with a shared empty-name argument, writes the field, then raises
 * PropertyChanged with a name taken from Localization.Global.GetString by a numeric key.
 * Subscribers are added and removed through event accessors that update the handler fields with a
 * compare-and-swap loop, retrying whenever another thread changed the field in between.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Threading;

namespace Super.Account.Manager
{
	[Table(Name = "System.Account")]
	public class Account : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Created once in the static constructor and reused for every PropertyChanging
		/// notification; its property name is empty, so listeners learn that something is about to
		/// change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs;

		private int _AccountID;

		private string _Code;

		private string _Name;

		private int _AccountGroupID;

		private char _IsPassive;

		private char? _IsNoat;

		private string _Type;

		private string _CurrencyID;

		/// <summary>
		/// Backing delegate for the PropertyChanging event, written only through the
		/// compare-and-swap loops in the event accessors below.
		/// </summary>
		private PropertyChangingEventHandler propertyChangingHandler;

		private PropertyChangedEventHandler propertyChangedHandler;

		/// <summary>
		/// The database generates this identity key; AutoSync.OnInsert has LINQ to SQL copy the
		/// generated value back into this property after an insert.
		/// </summary>
		[Column(Storage = "_AccountID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public int AccountID
		{
			get
			{
				return this._AccountID;
			}
			set
			{
				if (this._AccountID != value)
				{
					// Raised before the field is written so a listener can still read the old
					// value.
					this.SendPropertyChanging();
					this._AccountID = value;
					this.SendPropertyChanged(Localization.Global.GetString(3914));
				}
			}
		}

		[Column(Storage = "_Code", DbType = "NVarChar(75) NOT NULL", CanBeNull = false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if (this._Code != value)
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged(Localization.Global.GetString(3104));
				}
			}
		}

		[Column(Storage = "_Name", DbType = "NVarChar(150) NOT NULL", CanBeNull = false)]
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

		[Column(Storage = "_AccountGroupID", DbType = "Int NOT NULL")]
		public int AccountGroupID
		{
			get
			{
				return this._AccountGroupID;
			}
			set
			{
				if (this._AccountGroupID != value)
				{
					this.SendPropertyChanging();
					this._AccountGroupID = value;
					this.SendPropertyChanged(Localization.Global.GetString(3762));
				}
			}
		}

		[Column(Storage = "_IsPassive", DbType = "Char(1) NOT NULL")]
		public char IsPassive
		{
			get
			{
				return this._IsPassive;
			}
			set
			{
				if (this._IsPassive != value)
				{
					this.SendPropertyChanging();
					this._IsPassive = value;
					this.SendPropertyChanged(Localization.Global.GetString(3936));
				}
			}
		}

		/// <summary>
		/// Nullable char because the Char(1) column allows NULL, unlike IsPassive above.
		/// </summary>
		[Column(Storage = "_IsNoat", DbType = "Char(1)")]
		public char? IsNoat
		{
			get
			{
				return this._IsNoat;
			}
			set
			{
				bool unchanged;
				char? isNoat = this._IsNoat;
				// The old and new nullable chars are turned into nullable character codes so that
				// both the null state and the value can be compared.
				int? oldCode = (!isNoat.HasValue ? null : new int?((int)isNoat.GetValueOrDefault()));
				isNoat = value;
				int? newCode = (!isNoat.HasValue ? null : new int?((int)isNoat.GetValueOrDefault()));
				// Equal only when the codes match and both sides agree on having a value: old null
				// and new '\0' give codes 0 and 0 but differ in HasValue, so the change is still
				// raised; old 'A' and new 'A' give 65 and 65 with both present, so nothing is
				// raised.
				unchanged = (oldCode.GetValueOrDefault() == newCode.GetValueOrDefault() ? oldCode.HasValue == newCode.HasValue : false);
				if (!unchanged)
				{
					this.SendPropertyChanging();
					this._IsNoat = value;
					this.SendPropertyChanged(Localization.Global.GetString(3260));
				}
			}
		}

		[Column(Storage = "_Type", DbType = "NVarChar(300) NOT NULL", CanBeNull = false)]
		public string Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if (this._Type != value)
				{
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged(Localization.Global.GetString(3902));
				}
			}
		}

		[Column(Storage = "_CurrencyID", DbType = "NChar(10)")]
		public string CurrencyID
		{
			get
			{
				return this._CurrencyID;
			}
			set
			{
				if (this._CurrencyID != value)
				{
					this.SendPropertyChanging();
					this._CurrencyID = value;
					this.SendPropertyChanged(Localization.Global.GetString(3826));
				}
			}
		}

		public Account()
		{
		}

		static Account()
		{
			emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		}

		protected virtual void SendPropertyChanging()
		{
			if (this.propertyChangingHandler != null)
			{
				this.propertyChangingHandler(this, emptyChangingEventArgs);
			}
		}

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
				// Combine the handler with the delegate just read and publish the result only if
				// the field still holds that delegate; if another thread changed it meanwhile,
				// CompareExchange returns the newer delegate and the loop retries from it.
				PropertyChangingEventHandler expected;
				PropertyChangingEventHandler current = this.propertyChangingHandler;
				do
				{
					expected = current;
					PropertyChangingEventHandler updated = (PropertyChangingEventHandler)Delegate.Combine(expected, value);
					current = Interlocked.CompareExchange<PropertyChangingEventHandler>(ref this.propertyChangingHandler, updated, expected);
				}
				while ((object)current != (object)expected);
			}
			remove
			{
				// Same retry loop with Delegate.Remove; removing a handler that was never added
				// leaves the delegate unchanged, so the loop ends after one pass.
				PropertyChangingEventHandler expected;
				PropertyChangingEventHandler current = this.propertyChangingHandler;
				do
				{
					expected = current;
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
				// Same compare-and-swap subscription as PropertyChanging, applied to the
				// PropertyChanged handler field.
				PropertyChangedEventHandler expected;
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
					PropertyChangedEventHandler updated = (PropertyChangedEventHandler)Delegate.Remove(expected, value);
					current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChangedHandler, updated, expected);
				}
				while ((object)current != (object)expected);
			}
		}
	}
}
