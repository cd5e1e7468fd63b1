/*
 * Plain data holder that computes nothing, so every balance, amount, count and date is whatever
 * the code filling it assigns.
 */
using System;

namespace Super.Account.Manager.Data.Loan
{
	/// <summary>
	/// One day of the cash book: the DailyInfo row, the day's cash flow by CashFlowType, counts and the opening time.
	/// </summary>
	public partial class DailyInfoData
	{
		public DailyInfo DailyInfo { get; set; }
		public DateTime InvDate { get; set; }
		public decimal BeginBalance { get; set; }
		public decimal EndBalance { get; set; }
		public decimal CashAmount { get; set; }
		public decimal GiveLoanAmount { get; set; }
		public decimal LoanIncomeAmount { get; set; }

		/// <summary>
		/// These are the incoming amounts of the day. TotalIncome below is a stored value and is
		/// not summed from them here, so the filler must keep it consistent.
		/// </summary>
		public decimal InLoanAmount { get; set; }
		public decimal InInterestAmount { get; set; }
		public decimal InLossAmount { get; set; }
		public decimal InBillAmount { get; set; }
		public decimal InBillLossAmount { get; set; }
		public decimal InSoldAmount { get; set; }
		public decimal InOtherIncome { get; set; }
		public decimal InPayable { get; set; }
		public decimal InMorePaymentAmount { get; set; }
		public decimal TotalIncome { get; set; }

		/// <summary>
		/// These are the outgoing amounts. TotalOutcome is likewise assigned and not derived in
		/// this class.
		/// </summary>
		public decimal OutLoanAmount { get; set; }
		public decimal OutAddedLoanAmount { get; set; }
		public decimal OutOtherOutcome { get; set; }
		public decimal OutReceiveable { get; set; }
		public decimal OutUsedMorePaymentLoan { get; set; }
		public decimal TotalOutcome { get; set; }

		public int NewLoanCount { get; set; }
		public int ExtendLoanCount { get; set; }
		public int ContactLoanCount { get; set; }
		public int CloseLoanCount { get; set; }
		public int SoldCount { get; set; }
		public decimal ProfitAmount { get; set; }

		public DateTime OpenDate { get; set; }
		/// <summary>
		/// OpenDateServer is text kept beside the typed OpenDate, and this class does not keep the
		/// two in step.
		/// </summary>
		public string OpenDateServer { get; set; }
	}
}
