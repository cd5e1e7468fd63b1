/*
 * Maps rows of the Loan.BillDtl table through LINQ to SQL, one object per row, using plain
 * auto-properties bound to columns by their Column attributes. Each row refers to a bill header
 * through BillHdrID and to a transaction through TranID, but nothing here checks either link. The
 * class raises no change notifications, so a DataContext detects edits by comparing rows with the
 * original values it keeps.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Loan.BillDtl")]
	public partial class BillDtl
	{
		/// <summary>
		/// The database fills this identity key. AutoSync.OnInsert copies the new value back into
		/// the object after SubmitChanges inserts the row, so any value set before the insert is
		/// not used.
		/// </summary>
		[Column(Name="BillDtlID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int BillDtlID { get; set; }

		[Column(Name="BillHdrID", DbType="Int NOT NULL", CanBeNull=false)]
		public int BillHdrID { get; set; }

		/// <summary>
		/// Every DateTime column is NOT NULL. An unset DateTime (0001-01-01) is earlier than SQL
		/// Server's datetime type allows, so saving a row with one unset fails.
		/// </summary>
		[Column(Name="PaymentDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime PaymentDate { get; set; }

		[Column(Name="ExtendDay", DbType="Int NOT NULL", CanBeNull=false)]
		public int ExtendDay { get; set; }

		/// <summary>
		/// Money columns keep two decimal places in the database, so an amount with more fraction
		/// digits does not come back exactly as it was set.
		/// </summary>
		[Column(Name="GiveAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal GiveAmount { get; set; }

		[Column(Name="InterestAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal InterestAmount { get; set; }

		[Column(Name="InterestDay", DbType="Int NOT NULL", CanBeNull=false)]
		public int InterestDay { get; set; }

		[Column(Name="LossAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal LossAmount { get; set; }

		[Column(Name="LossDay", DbType="Int NOT NULL", CanBeNull=false)]
		public int LossDay { get; set; }

		[Column(Name="DecreaseLossDay", DbType="Int NOT NULL", CanBeNull=false)]
		public int DecreaseLossDay { get; set; }

		/// <summary>
		/// This note is the only column here that may be null; every other column needs a value.
		/// </summary>
		[Column(Name="DecreaseLossNote", DbType="NVarChar(500)")]
		public string DecreaseLossNote { get; set; }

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
