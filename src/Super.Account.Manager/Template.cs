/*
 * Maps one Loan.Template row, a named design whose file is stored as a binary blob. Its mapped
 * setters raise PropertyChanging and PropertyChanged only when the value really changes. Status
 * has no Column attribute and no events, so it lives only in memory. Clone builds a new Template
 * through the setters, and because the new object has no subscribers yet, copying raises no events
 * anywhere.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
namespace Super.Account.Manager
{
	[Table(Name="Loan.Template")]
	public class Template : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		private int _Id;
		private string _Name;
		private string _DisplayName;
		private byte[] _DesignFileBlob;
		public Template()
		{
		}
		/// <summary>
		/// Identity key filled in after insert through AutoSync.OnInsert; Clone copies it, so a
		/// clone carries the original's Id.
		/// </summary>
		[Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="INT NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		[Column(Storage="_Name", DbType="NVARCHAR(150)")]
		public string Name
		{
			get
			{
				return this._Name;
			}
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

		public string Status { get; set; }
		
		[Column(Storage="_DisplayName", DbType="NVARCHAR(150)")]
		public string DisplayName
		{
			get
			{
				return this._DisplayName;
			}
			set
			{
				if ((this._DisplayName != value))
				{
					this.SendPropertyChanging();
					this._DisplayName = value;
					this.SendPropertyChanged("DisplayName");
				}
			}
		}

		[Column(Storage="_DesignFileBlob", DbType="VARBINARY(MAX)")]
		public byte[] DesignFileBlob {
			get {
				return _DesignFileBlob;
			}
			set {
				// For a byte array, != compares references. Assigning a different array with the
				// same bytes still raises both events, while changing bytes inside the current
				// array raises none.
				if (_DesignFileBlob != value) {
					SendPropertyChanging();
					_DesignFileBlob = value;
					SendPropertyChanged("DesignFileBlob");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Copies each property, Status included, into a new Template.
		/// </summary>
		public Template Clone()
		{
			var temp = new Template();

			temp.Id 			= this.Id;
			temp.Name 			= this.Name;
			// Copies the array reference, so the clone and the original share one byte array; a
			// change to its contents shows in both.
			temp.DesignFileBlob = this.DesignFileBlob;

			temp.Status 		= this.Status;
			temp.DisplayName 	= this.DisplayName;
			
			return temp;
		}
	}
}
