namespace Super.Account.Manager.Data.Loan
{
	/// <summary>
	/// A loan's payment info with the late-charge days of the month.
	/// </summary>
	public class LoanPaymentInfoShape
	{
		public LoanPaymentInfo LoanPaymentInfo { get; set; }
		/// <summary>
		/// Holds day-of-month numbers and stays null until set.
		/// </summary>
		public int[] LateDayOfMonths { get; set; }
	}
}
