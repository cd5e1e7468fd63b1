/*
 * Carries values only. The class validates nothing, so amounts, day counts and rates arrive
 * exactly as the sender set them.
 */
using System;

namespace Super.Account.Manager.Data.Loan
{
	/// <summary>
	/// What the payment screen sends for one payment of a loan (LoanLogic.SetLoanPayment, SetLoanPaymentEdit).
	/// </summary>
	public partial class LoanPaymentRequest
	{
		public int BillHdrID { get; set; }
		public DateTime BillDate { get; set; }
		/// <summary>
		/// IsCompleted is a plain flag; nothing in this class ties it to CloseMoney or any other
		/// amount.
		/// </summary>
		public bool IsCompleted { get; set; }
		public decimal GiveAmount { get; set; }
		public decimal InterestAmount { get; set; }
		public int InterestDay { get; set; }
		public decimal LossAmount { get; set; }
		public int LossDay { get; set; }
		/// <summary>
		/// OldLossDay is a separate field from LossDay, and no relation between them or to
		/// DecreaseLossNote is enforced here.
		/// </summary>
		public int OldLossDay { get; set; }
		public string DecreaseLossNote { get; set; }
		public decimal GiveBillMoney { get; set; }
		public decimal RePaymentAmount { get; set; }
		public decimal CloseMoney { get; set; }
		public int AddDay { get; set; }
		public int ExtendDay { get; set; }
		public int LoanDay { get; set; }
		/// <summary>
		/// MonthRate and DayRate are independent fields; this class does not convert one into the
		/// other.
		/// </summary>
		public decimal MonthRate { get; set; }
		public decimal DayRate { get; set; }
		public string GoodsName { get; set; }
		public string Location { get; set; }
		public string OtherPersonName { get; set; }
		public string OtherPersonRegNo { get; set; }
	}
}
