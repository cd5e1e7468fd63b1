/*
 * Maps one Loan.OtherTransaction row for LINQ to SQL: a Type and an amount tied to a bill through
 * BillDate, BillNo and the int BillHdrID, plus TranID and the created and modified stamps. Every
 * column but Note is NOT NULL, yet the class checks nothing, so a new object needs Type set before
 * it is inserted.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Loan.OtherTransaction")]
	public partial class OtherTransaction
	{
		/// <summary>
		/// Generated on insert and read back through AutoSync.OnInsert, so it is 0 before
		/// SubmitChanges.
		/// </summary>
		[Column(Name="TransactionID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int TransactionID { get; set; }

		/// <summary>
		/// Type is free text of up to 50 characters, and the class accepts any value.
		/// </summary>
		[Column(Name="Type", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Type { get; set; }

		[Column(Name="Amount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal Amount { get; set; }

		[Column(Name="BillDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime BillDate { get; set; }

		[Column(Name="BillNo", DbType="Int NOT NULL", CanBeNull=false)]
		public int BillNo { get; set; }

		[Column(Name="Note", DbType="NVarChar(1000)")]
		public string Note { get; set; }

		[Column(Name="BillHdrID", DbType="Int NOT NULL", CanBeNull=false)]
		public int BillHdrID { get; set; }

		[Column(Name="TranID", DbType="Int NOT NULL", CanBeNull=false)]
		public int TranID { get; set; }

		[Column(Name="CreatedBy", DbType="Int NOT NULL", CanBeNull=false)]
		public int CreatedBy { get; set; }

		[Column(Name="CreatedDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime CreatedDate { get; set; }

		[Column(Name="ModifiedBy", DbType="Int NOT NULL", CanBeNull=false)]
		public int ModifiedBy { get; set; }

		[Column(Name="ModifiedDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime ModifiedDate { get; set; }
	}
}
