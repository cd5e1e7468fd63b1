/*
 * LINQ to SQL entity for Loan.BillContactHistory whose setters report changes. Each setter
 * compares the new value with its field and, only when they differ, raises PropertyChanging,
 * stores the value, then raises PropertyChanged with the property name. A DataContext relies on
 * these interfaces to learn which objects changed.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
namespace Super.Account.Manager
{
	[Table(Name="Loan.BillContactHistory")]
	public class BillContactHistory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args instance with an empty name serves every PropertyChanging event, so no
		/// allocation happens per change, but listeners cannot tell from it which property is
		/// changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _BillContactHistoryID;
		private int _BillHdrID;
		private System.DateTime _OrderDate;
		private int _ContactStatus;
		private string _Note;
		private int _ActionDoneBy;
		private System.DateTime _ActionDate;

		public BillContactHistory() {
		}

		/// <summary>
		/// This is the identity key. The database assigns it and AutoSync.OnInsert copies it back,
		/// so it holds the default 0 until the insert is submitted.
		/// </summary>
		[Column(Storage="_BillContactHistoryID", AutoSync=AutoSync.OnInsert, DbType="INT NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int BillContactHistoryID
		{
			get { return _BillContactHistoryID; }
			set {
				// The equality guard means assigning the same value raises no events, so the
				// object is not reported as changed.
				if (_BillContactHistoryID != value) {
					SendPropertyChanging();
					_BillContactHistoryID = value;
					SendPropertyChanged("BillContactHistoryID");
				}
			}
		}
		
		[Column(Storage="_BillHdrID", DbType="INT NOT NULL")]
		public int BillHdrID
		{
			get { return _BillHdrID; }
			set {
				if (_BillHdrID != value) {
					SendPropertyChanging();
					_BillHdrID = value;
					SendPropertyChanged("BillHdrID");
				}
			}
		}

		[Column(Storage="_OrderDate", DbType="DATETIME")]
		public System.DateTime OrderDate
		{
			get { return _OrderDate; }
			set {
				if (_OrderDate != value) {
					SendPropertyChanging();
					_OrderDate = value;
					SendPropertyChanged("OrderDate");
				}
			}
		}

		[Column(Storage="_ContactStatus", DbType="INT")]
		public int ContactStatus
		{
			get { return _ContactStatus; }
			set {
				if (_ContactStatus != value) {
					SendPropertyChanging();
					_ContactStatus = value;
					SendPropertyChanged("ContactStatus");
				}
			}
		}

		[Column(Storage="_Note", DbType="NVARCHAR(500)")]
		public string Note
		{
			get { return _Note; }
			set {
				// For strings, != compares contents, so assigning an equal string raises nothing.
				if (_Note != value) {
					SendPropertyChanging();
					_Note = value;
					SendPropertyChanged("Note");
				}
			}
		}

		[Column(Storage="_ActionDoneBy", DbType="INT")]
		public int ActionDoneBy
		{
			get { return _ActionDoneBy; }
			set {
				if (_ActionDoneBy != value) {
					SendPropertyChanging();
					_ActionDoneBy = value;
					SendPropertyChanged("ActionDoneBy");
				}
			}
		}

		[Column(Storage="_ActionDate", DbType="DATETIME")]
		public System.DateTime ActionDate
		{
			get { return _ActionDate; }
			set {
				if (_ActionDate != value) {
					SendPropertyChanging();
					_ActionDate = value;
					SendPropertyChanged("ActionDate");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Runs before each field write so listeners still see the old value; swapping it with the
		/// changed call would hide the old value.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
				PropertyChanging(this, emptyChangingEventArgs);
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// Unlike the shared changing args, each changed event gets new args that carry the
			// property's name.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
