/*
 * Maps Cash.CashInvoiceHeader rows, the header of a cash invoice: its type, date, number, credit
 * account, customer, amounts with and without VAT, a VAT flag and audit fields. The properties are
 * plain auto-properties bound by Column attributes, and nothing here computes one column from
 * another.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Cash.CashInvoiceHeader")]
	public partial class CashInvoiceHeader
	{
		/// <summary>
		/// The database assigns InvoiceID as an identity, and it is read back after insert.
		/// InvoiceMapID is a separate column that the caller sets.
		/// </summary>
		[Column(Name="InvoiceID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int InvoiceID { get; set; }

		[Column(Name="InvoiceMapID", DbType="Int NOT NULL", CanBeNull=false)]
		public int InvoiceMapID { get; set; }

		[Column(Name="InvType", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string InvType { get; set; }

		[Column(Name="BillDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime BillDate { get; set; }

		/// <summary>
		/// BillNo is optional; the other text column, InvType, is NOT NULL.
		/// </summary>
		[Column(Name="BillNo", DbType="NVarChar(50)")]
		public string BillNo { get; set; }

		[Column(Name="CreditAccountID", DbType="Int NOT NULL", CanBeNull=false)]
		public int CreditAccountID { get; set; }

		[Column(Name="CustomerID", DbType="Int NOT NULL", CanBeNull=false)]
		public int CustomerID { get; set; }

		[Column(Name="Amount", DbType="Decimal(18,2) NOT NULL", CanBeNull=false)]
		public decimal Amount { get; set; }

		/// <summary>
		/// Amount and AmountNonVat are stored side by side, and this class does not keep them
		/// consistent with each other or with IsVat.
		/// </summary>
		[Column(Name="AmountNonVat", DbType="Decimal(18,2) NOT NULL", CanBeNull=false)]
		public decimal AmountNonVat { get; set; }

		/// <summary>
		/// A one-character flag held as char. An unset char is '\0', which the NOT NULL column
		/// still accepts as a value.
		/// </summary>
		[Column(Name="IsVat", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public char IsVat { get; set; }

		/// <summary>
		/// The indicator link is optional and stays null when no indicator applies.
		/// </summary>
		[Column(Name="NoatIndicatorID", DbType="Int")]
		public int? NoatIndicatorID { get; set; }

		[Column(Name="Note", DbType="NVarChar(500)")]
		public string Note { get; set; }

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
