namespace Super.Account.Manager.Data.Loan
{
	/// <summary>
	/// Loan transaction types (the codes LoanTransactionData.TypeName names).
	/// </summary>
	public static class LoanTransType
	{
		/// <summary>
		/// Matched verbatim and case-sensitively against LoanTransactionData.Type and TypeName's
		/// cases.
		/// </summary>
		public const string ADD = "LOAN_ADD";
		public const string EXTEND = "LOAN_EXTEND";
		public const string PAYOUT = "LOAN_PAYOUT";
	}
}
