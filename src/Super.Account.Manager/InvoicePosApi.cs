/*
 * Maps one row of the Pos.InvoicePosApi table to a LINQ to SQL entity with a change-notification
 * pattern. Each setter raises PropertyChanging with a shared unnamed args object, stores the value
 * in the field named by Storage, then raises PropertyChanged with the property name. A setter does
 * nothing when the value is unchanged. PosApiID is an identity key filled in by the database,
 * while the other columns are NOT NULL and marked CanBeNull=false.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Pos.InvoicePosApi")]
	public class InvoicePosApi : INotifyPropertyChanging, INotifyPropertyChanged
	{
		//Define Changing and Changed Events.
		public event PropertyChangingEventHandler PropertyChanging;
		/// <summary>
		/// Null until subscribed; both Send methods skip the raise when no handler is attached.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Carries an empty property name, so PropertyChanging handlers cannot tell which property
		/// is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private long _PosApiID;
		private long _InvoiceID;
		private long _BillID;
		private System.DateTime _BillDate;
		private string _CustomerNo;
		private string _BillType;
		private string _Lottery;
		private string _Status;
		private System.DateTime _CreatedDate;

		#region Column Definition
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the identity value produced by the database
		/// is read back into _PosApiID once the insert is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PosApiID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long PosApiID
		{
			get
			{
				return _PosApiID;
			}
			set
			{
				if (_PosApiID != value)
				{
					this.SendPropertyChanging();
					this._PosApiID = value;
					this.SendPropertyChanged("PosApiID");
				}
			}
		}

		/// <summary>
		/// Caller-supplied, not generated; a long left unset is zero.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceID", CanBeNull=false, DbType="BigInt NOT NULL")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillID", CanBeNull=false, DbType="BigInt NOT NULL")]
		public long BillID
		{
			get
			{
				return _BillID;
			}
			set
			{
				if (_BillID != value)
				{
					this.SendPropertyChanging();
					this._BillID = value;
					this.SendPropertyChanged("BillID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillDate", CanBeNull=false, DbType="datetime NOT NULL")]
		public System.DateTime BillDate
		{
			get
			{
				return _BillDate;
			}
			set
			{
				if (_BillDate != value)
				{
					this.SendPropertyChanging();
					this._BillDate = value;
					this.SendPropertyChanged("BillDate");
				}
			}
		}

		/// <summary>
		/// String fields start null in a new instance, while this and the other NVarChar columns
		/// are NOT NULL, so each needs a value before the row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerNo", CanBeNull=false, DbType="NVarChar(50) NOT NULL")]
		public string CustomerNo
		{
			get
			{
				return _CustomerNo;
			}
			set
			{
				// String inequality compares contents, so assigning an equal but distinct string
				// raises no events.
				if (_CustomerNo != value)
				{
					this.SendPropertyChanging();
					this._CustomerNo = value;
					this.SendPropertyChanged("CustomerNo");
				}
			}
		}

		/// <summary>
		/// NVARCHAR(3) limits this to three characters in the database; longer values are not
		/// checked or shortened here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillType", CanBeNull=false, DbType="NVARCHAR(3) NOT NULL")]
		public string BillType
		{
			get
			{
				return _BillType;
			}
			set
			{
				if (_BillType != value)
				{
					this.SendPropertyChanging();
					this._BillType = value;
					this.SendPropertyChanged("BillType");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Lottery", CanBeNull=false, DbType="NVARCHAR(25) NOT NULL")]
		public string Lottery
		{
			get
			{
				return _Lottery;
			}
			set
			{
				if (_Lottery != value)
				{
					this.SendPropertyChanging();
					this._Lottery = value;
					this.SendPropertyChanged("Lottery");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", CanBeNull=false, DbType="NVARCHAR(25) NOT NULL")]
		public string Status
		{
			get
			{
				return _Status;
			}
			set
			{
				if (_Status != value)
				{
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedDate", CanBeNull=false, DbType="DateTime NOT NULL")]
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
		#endregion
		/// <summary>
		/// Fields keep their defaults, so BillDate and CreatedDate start at DateTime.MinValue,
		/// before the earliest SQL DATETIME value.
		/// </summary>
		public InvoicePosApi()
		{
		}

		protected virtual void SendPropertyChanging() 
		{
			if ((this.PropertyChanging != null)) 
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Called after the field is updated, so handlers reading the property see the new value.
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
