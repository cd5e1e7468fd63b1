/*
 * Maps one row of the Loan.ContactInfo table for LINQ to SQL, recording a contact attempt tied to
 * a bill header through BillHdrId. Each mapped property reads and writes its private backing
 * field, which the data context fills from query results and reads back on insert or update.
 * ContactStatusByImage is not mapped and derives a small integer code from ContactType and
 * ContactStatus on every read.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Loan.Auto
{
	[Table(Name = "Loan.ContactInfo")]
	public class ContactInfo 
	{
		private int _contactId;
		private int _BillHdrId;
		private string _ContactNumber;
		private DateTime _ContactDate;
		private string _ContactStatus;
		private string _ContactType;
		private string _ContactInformation;
		private DateTime? _ReContactDate;
		private string _ShowWarning;
		private int _CreatedBy;
		private DateTime _CreatedDate;

		/// <summary>
		/// The database assigns ContactId on insert, so a value set here is not sent, and
		/// AutoSync.OnInsert copies the generated key back into this property after SubmitChanges.
		/// </summary>
		[Column(Name = "ContactId", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public int ContactId {get { return this._contactId; } set { this._contactId = value; } }

		[Column(Name = "BillHdrId", DbType = "Int  NOT NULL" , CanBeNull = false)]
		public int BillHdrId {get { return this._BillHdrId; } set { this._BillHdrId = value; } }

		[Column(Name = "ContactNumber", DbType = "NVarChar(50)" , CanBeNull = false)]
		public string ContactNumber {get { return this._ContactNumber; } set { this._ContactNumber = value; } }

		[Column(Name = "ContactDate", DbType = "Datetime  NOT NULL" , CanBeNull = false)]
		public DateTime ContactDate {get { return this._ContactDate; } set { this._ContactDate = value; } }

		[Column(Name = "ContactStatus", DbType = "NVarChar(50)" , CanBeNull = false)]
		public string ContactStatus {get { return this._ContactStatus; } set { this._ContactStatus = value; } }

		[Column(Name = "ContactType", DbType = "NVarChar(50)" , CanBeNull = false)]
		public string ContactType {get { return this._ContactType; } set { this._ContactType = value; } }

		/// <summary>
		/// The column is named ContactInfo, but the property cannot share that name because C#
		/// forbids a member named like its enclosing type.
		/// </summary>
		[Column(Name = "ContactInfo", DbType = "NVarChar(500)" , CanBeNull = false)]
		public string ContactInformation {get { return this._ContactInformation; } set { this._ContactInformation = value; } }

		[Column(Name = "ReContactDate", DbType = "Datetime" , CanBeNull = true)]
		public DateTime? ReContactDate {get { return this._ReContactDate; } set { this._ReContactDate = value; } }

		[Column(Name = "ShowWarning", DbType = "NVarChar(1)" , CanBeNull = false)]
		public string ShowWarning {get { return this._ShowWarning; } set { this._ShowWarning = value; } }

		[Column(Name = "CreatedBy", DbType = "Int NOT NULL" , CanBeNull = false)]
		public int CreatedBy {get { return this._CreatedBy; } set { this._CreatedBy = value; } }

		[Column(Name = "CreatedDate", DbType = "Datetime  NOT NULL" , CanBeNull = false)]
		public DateTime CreatedDate {get { return this._CreatedDate; } set { this._CreatedDate = value; } }
		/// <summary>
		/// Computed on each read and never stored. Phone gives 0 when ContactStatus is exactly
		/// "Connected" and 1 otherwise, including null. SMS gives 2 when connected and 3 otherwise.
		/// Any other or null ContactType gives 0. The comparison is ordinal and case-sensitive, so
		/// "connected" counts as not connected.
		/// </summary>
		public int ContactStatusByImage
		{
			get
			{
				int lvResult = 0;
				switch (ContactType)
				{
					case "Phone":
						lvResult = !"Connected".Equals(ContactStatus) ? 1 : 0;
						break;
					case "SMS":
						lvResult = "Connected".Equals(ContactStatus) ? 2 : 3;
						break;
				}
				return lvResult;
			}
		}
	}
}
