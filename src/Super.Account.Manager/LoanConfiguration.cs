/*
 * Maps one Loan.LoanConfiguration row, a Name/Value pair keyed by a string ConfigurationID, and
 * reports each real change of a mapped property through INotifyPropertyChanging and
 * INotifyPropertyChanged. Each setter compares the new value with its backing field. When they
 * differ, it raises PropertyChanging before the write and PropertyChanged with the property name
 * after it; when they are equal, it does nothing. Each Column names its backing field in Storage,
 * and LINQ to SQL fills that field directly when it loads a row, so loading raises no events and
 * only assignments from code do.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Transactions;
using Super.Base.Util;



namespace Super.Account.Manager
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Loan.LoanConfiguration")]
	public class LoanConfiguration : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name, so PropertyChanging never says which
		/// property is about to change; a listener learns only that something on this object will
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing fields named in each Column's Storage; writing them directly skips both events.
		/// </summary>
		private string _ConfigurationID;
		
		private string _Name;
		
		private string _Value;
		
		private int _CreatedBy;
		
		private System.DateTime _CreatedDate;
		
		private int _ModifiedBy;
		
		private System.DateTime _ModifiedDate;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public LoanConfiguration()
		{
		}
		
		/// <summary>
		/// The key is a caller-supplied string of up to 75 characters, not a generated value, so it
		/// must be set before the row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConfigurationID", DbType="NVarChar(75) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string ConfigurationID
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._ConfigurationID;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			set
			{
				// String != compares by value, so assigning an equal string, or null over null,
				// raises no events.
				if ((this._ConfigurationID != value))
				{
					// PropertyChanging goes out before the field is written, so a listener still
					// sees the old value.
					this.SendPropertyChanging();
					this._ConfigurationID = value;
					// The name passed must match the property name exactly; renaming the property
					// means changing this string too.
					this.SendPropertyChanged("ConfigurationID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(150) NOT NULL", CanBeNull=false)]
		public string Name
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._Name;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="NVarChar(150) NOT NULL", CanBeNull=false)]
		public string Value
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._Value;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			set
			{
				if ((this._Value != value))
				{
					this.SendPropertyChanging();
					this._Value = value;
					this.SendPropertyChanged("Value");
				}
			}
		}
		
		/// <summary>
		/// Unlike the string columns, this attribute has no CanBeNull=false, but an int cannot hold
		/// null, so the property always has a value to write.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="Int NOT NULL")]
		public int CreatedBy
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._CreatedBy;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._CreatedDate;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._ModifiedBy;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._ModifiedDate;
			}
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can add to it; the null check keeps a setter from failing when
		/// nothing has subscribed.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new args object each time carries the changed property's name; for example,
				// setting Value to a different string sends "Value".
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
