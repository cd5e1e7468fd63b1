/*
 * Flat row of a loan whose closing payment is split into principal, interest, loss and bill-money
 * parts. FinishDate is nullable, so a row may lack it.
 */
using System;

namespace Super.Account.Manager.Data.Loan
{
	/// <summary>
	/// A finished or sold loan with its closing payment (LoanLogic.GetCompletedLoanList).
	/// </summary>
	public class LoanListDataClosed
	{
		public int BillHdrID { get; set; }
		public string BillNo { get; set; }
		public string RegNo { get; set; }
		public int GoodsGroupID { get; set; }
		public string GoodsGroupName { get; set; }
		public string GoodsName { get; set; }
		public DateTime? FinishDate { get; set; }
		public decimal LoanAmount { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		/// <summary>
		/// PaymentAmount and the split amounts are stored separately; this class does not check
		/// that the parts add up.
		/// </summary>
		public decimal PaymentAmount { get; set; }
		public decimal PaymentInterestAmount { get; set; }
		public decimal PaymentLossAmount { get; set; }
		public decimal PaymentBillMoney { get; set; }
		public decimal PaymentBillMoneyLoss { get; set; }
	}
}
