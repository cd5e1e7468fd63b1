using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Super.Account.Manager.Entity.Phone
{
	[Table(Name="Phone.Currency")]
	public class Currency
	{
		private int _currencyID;

		private string _name;

		private string _shortName;

		private int _imageIndex;

		private string _isLocal;

		private int _createdBy;

		private DateTime _createdDate;

		private int _modifiedBy;

		private DateTime _modifiedDate;

		private string _status;

		private decimal _rate;

		[Column(Name="CurrencyID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int CurrencyID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _currencyID;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_currencyID = value;
			}
		}

		[Column(Name="Name", DbType="NVarChar(75) NOT NULL", CanBeNull=false)]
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

		[Column(Name="ShortName", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string ShortName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _shortName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_shortName = value;
			}
		}

		[Column(Name="ImageIndex", DbType="Int NOT NULL", CanBeNull=false)]
		public int ImageIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _imageIndex;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_imageIndex = value;
			}
		}

		[Column(Name="IsLocal", DbType="NVarChar(1) NOT NULL", CanBeNull=false)]
		public string IsLocal
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _isLocal;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_isLocal = value;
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

		public decimal Rate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _rate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_rate = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Currency()
		{
		}
	}
}
