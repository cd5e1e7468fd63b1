using System;

namespace Super.Account.Manager.Data.Loan
{
	/// <summary>
	/// Optional date range for a loan search; each bound may be null.
	/// </summary>
	public class LoanSearchParam
	{
		public DateTime? fromDate { get; set; }
		public DateTime? toDate { get; set; }
	}
}
