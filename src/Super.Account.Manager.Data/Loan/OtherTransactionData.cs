/*
 * Flat view of an other-transaction with its creator and employee names beside the entity itself.
 * BillNo is an int here, and nothing is derived from the entity.
 */
using System;

namespace Super.Account.Manager.Data.Loan
{
	public partial class OtherTransactionData
	{
		public int TransactionID { get; set; }
		public string Type { get; set; }
		public decimal Amount { get; set; }
		public int BillNo { get; set; }
		public DateTime BillDate { get; set; }
		public string Note { get; set; }
		public int CreatedBy { get; set; }
		public string CreatorName { get; set; }
		public OtherTransaction OtherTransaction { get; set; }
		public string EmployeeName { get; set; }
	}
}
