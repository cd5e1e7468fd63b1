/*
 * Maps Loan.BillPicture rows, each holding one image as bytes, linked to a bill header by
 * BillHdrID. The Column attributes name private fields as Storage, so LINQ to SQL reads and writes
 * those fields directly and skips the setters. Each public setter raises PropertyChanging before a
 * real change and PropertyChanged after it, so a DataContext can track edits through events.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
namespace Super.Account.Manager
{
	[Table(Name="Loan.BillPicture")]
	public class BillPicture : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args object with an empty name serves every PropertyChanging call, so
		/// listeners learn that the object is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _BillPictureID;
		private int _BillHdrID;
		private byte[] _Picture;

		public BillPicture() {
		}

		[Column(Storage="_BillPictureID", AutoSync=AutoSync.OnInsert, DbType="INT NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int BillPictureID
		{
			get { return _BillPictureID; }
			set {
				if (_BillPictureID != value) {
					SendPropertyChanging();
					_BillPictureID = value;
					SendPropertyChanged("BillPictureID");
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

		[Column(Storage="_Picture", DbType="VARBINARY(MAX)")]
		public byte[] Picture
		{
			get { return _Picture; }
			set {
				// Arrays are compared by reference here. Assigning a new array with identical
				// bytes still raises both events, and editing bytes inside the current array
				// raises none.
				if (_Picture != value) {
					SendPropertyChanging();
					_Picture = value;
					SendPropertyChanged("Picture");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
				PropertyChanging(this, emptyChangingEventArgs);
		}
		
		/// <summary>
		/// Unlike the changing event, this builds new args for each call, carrying the name of the
		/// property that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
