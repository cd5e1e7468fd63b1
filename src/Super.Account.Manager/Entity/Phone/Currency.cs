/*
 * Maps one row of the Phone.Currency table for LINQ to SQL. A DataContext fills the mapped
 * properties from the columns when it queries, and writes them back on insert or update. Status
 * and Rate have no Column attribute, so they exist only in memory and stay at their defaults on
 * every loaded row until code sets them. The setters raise no change notifications, so LINQ to SQL
 * finds edits by comparing each property against the values it read.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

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

		/// <summary>
		/// The database assigns this key. AutoSync.OnInsert copies the generated value back into
		/// the property after SubmitChanges, so a new Currency reads 0 until it has been inserted.
		/// </summary>
		[Column(Name="CurrencyID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int CurrencyID
		{
			get
			{
				return _currencyID;
			}
			set
			{
				_currencyID = value;
			}
		}

		[Column(Name="Name", DbType="NVarChar(75) NOT NULL", CanBeNull=false)]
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

		[Column(Name="ShortName", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string ShortName
		{
			get
			{
				return _shortName;
			}
			set
			{
				_shortName = value;
			}
		}

		[Column(Name="ImageIndex", DbType="Int NOT NULL", CanBeNull=false)]
		public int ImageIndex
		{
			get
			{
				return _imageIndex;
			}
			set
			{
				_imageIndex = value;
			}
		}

		[Column(Name="IsLocal", DbType="NVarChar(1) NOT NULL", CanBeNull=false)]
		public string IsLocal
		{
			get
			{
				return _isLocal;
			}
			set
			{
				_isLocal = value;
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

		/// <summary>
		/// NOT NULL DateTime columns cannot hold the default DateTime.MinValue, which lies below
		/// SQL DateTime's lower bound in 1753. Set CreatedDate and ModifiedDate before inserting,
		/// or the insert fails.
		/// </summary>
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

		public decimal Rate
		{
			get
			{
				return _rate;
			}
			set
			{
				_rate = value;
			}
		}

		public Currency()
		{
		}
	}
}
