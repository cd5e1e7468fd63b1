namespace Super.Account.Manager.Data.Loan
{
	/// <summary>
	/// One month of sent SMS: counts and what they cost (LoanLogic.GetSmsPaymentHistory).
	/// </summary>
	public class SmsMessageMonthInfo
	{
		/// <summary>
		/// Month is a string, so it sorts as text, not by date.
		/// </summary>
		public string Month { get; set; }
		public int SmsCount { get; set; }
		public int SmsNotSendCount { get; set; }
		public int SmsPaidCount { get; set; }
		public decimal PaymentSmsAmount { get; set; }
		public decimal PaidSmsAmount { get; set; }
	}
}
