using System;

namespace Super.Account.Manager.Data.Loan
{
	/// <summary>
	/// One point of a dashboard chart: a named value, or the figures of one day.
	/// </summary>
	public class DashboardInfo
	{
		/// <summary>
		/// ArgumentId and ArgumentValue serve named-value points. The dated fields serve per-day
		/// points, and each set stays at its default otherwise.
		/// </summary>
		public string ArgumentId { get; set; }
		public decimal ArgumentValue { get; set; }
		public DateTime InvDate { get; set; }
		public decimal IncomeAmount { get; set; }
		public decimal OutcomeAmount { get; set; }
		public decimal InterestLoanAmount { get; set; }
		public decimal SalesAmount { get; set; }
	}
}
