/*
 * Holds figures only. TotalIncome, TotalOutcome and Total are stored values, so the class does no
 * addition or subtraction itself.
 */
namespace Super.Account.Manager.Data.Loan
{
	/// <summary>
	/// Profit report: income, outcome by category and their difference (LoanLogic.GetReportProfit).
	/// </summary>
	public class ReportProfitData
	{
		public decimal InterestAmount { get; set; }
		public decimal LossAmount { get; set; }
		public decimal BillMoneyAmount { get; set; }
		public decimal BillMoneyLossAmount { get; set; }
		public decimal GoodsSaleAmount { get; set; }
		public decimal TotalIncome { get; set; }
		/// <summary>
		/// The outcome fields split spending by category, and TotalOutcome is assigned rather than
		/// summed here.
		/// </summary>
		public decimal OutcomeDocument { get; set; }
		public decimal OutcomeSalary { get; set; }
		public decimal OutcomeRent { get; set; }
		public decimal OutcomeUsage { get; set; }
		public decimal OutcomeCleaning { get; set; }
		public decimal OutcomeSecurity { get; set; }
		public decimal OutcomeOther { get; set; }
		public decimal TotalOutcome { get; set; }
		public decimal Total { get; set; }
	}
}
