/*
 * Maps one row of the Loan.GoodsGroupDetail table for LINQ to SQL, holding bill-number settings (a
 * prefix and a format), a loan type and an IsAuto value for the goods group named by GoodsGroupId.
 * Each property passes straight through to its private field with no validation here, so the NOT
 * NULL limits in the column attributes are left to the data layer and database.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Loan.Auto
{
	[Table(Name = "Loan.GoodsGroupDetail")]
	public class GoodsGroupDetail 
	{
		private int _Id;
		private int _GoodsGroupId;
		private string _PrefixBillNo;
		private string _FormatBillNo;
		private string _LoanType;
		private string _IsAuto;
		private int _CreatedBy;
		private DateTime _CreatedDate;
		private int _ModifiedBy;
		private DateTime _ModifiedDate;

		/// <summary>
		/// Id is generated by the database on insert, and AutoSync.OnInsert writes it back into
		/// this property after SubmitChanges. Any value assigned before the insert is not sent.
		/// </summary>
		[Column(Name = "Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public int Id {get { return this._Id; } set { this._Id = value; } }

		[Column(Name = "GoodsGroupId", DbType = "Int  NOT NULL" , CanBeNull = false)]
		public int GoodsGroupId {get { return this._GoodsGroupId; } set { this._GoodsGroupId = value; } }

		[Column(Name = "PrefixBillNo", DbType = "NVarChar(20)  NOT NULL" , CanBeNull = false)]
		public string PrefixBillNo {get { return this._PrefixBillNo; } set { this._PrefixBillNo = value; } }

		[Column(Name = "FormatBillNo", DbType = "NVarChar(20)  NOT NULL" , CanBeNull = false)]
		public string FormatBillNo {get { return this._FormatBillNo; } set { this._FormatBillNo = value; } }

		[Column(Name = "LoanType", DbType = "NVarChar(30)  NOT NULL" , CanBeNull = false)]
		public string LoanType {get { return this._LoanType; } set { this._LoanType = value; } }

		/// <summary>
		/// IsAuto is stored as text of up to 10 characters rather than a bit column, so no boolean
		/// conversion happens in this class.
		/// </summary>
		[Column(Name = "IsAuto", DbType = "NVarChar(10)  NOT NULL" , CanBeNull = false)]
		public string IsAuto {get { return this._IsAuto; } set { this._IsAuto = value; } }

		[Column(Name = "CreatedBy", DbType = "Int NOT NULL" , CanBeNull = false)]
		public int CreatedBy {get { return this._CreatedBy; } set { this._CreatedBy = value; } }

		[Column(Name = "CreatedDate", DbType = "Datetime  NOT NULL" , CanBeNull = false)]
		public DateTime CreatedDate {get { return this._CreatedDate; } set { this._CreatedDate = value; } }

		/// <summary>
		/// ModifiedBy and ModifiedDate are non-nullable value types. A new object therefore holds 0
		/// and DateTime.MinValue unless both are set, and a SQL Server datetime column cannot hold
		/// that date.
		/// </summary>
		[Column(Name = "ModifiedBy", DbType = "Int NOT  NULL" , CanBeNull = false)]
		public int ModifiedBy {get { return this._ModifiedBy; } set { this._ModifiedBy = value; } }

		[Column(Name = "ModifiedDate", DbType = "DateTime NOT NULL" , CanBeNull = false)]
		public DateTime ModifiedDate {get { return this._ModifiedDate; } set { this._ModifiedDate = value; } }
	}
}
