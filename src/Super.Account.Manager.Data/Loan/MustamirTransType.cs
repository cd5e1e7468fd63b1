namespace Super.Account.Manager.Data.Loan
{
	/// <summary>
	/// Waqf (mustamir) transaction types (the codes LoanTransactionData.TypeName names).
	/// </summary>
	public static class MustamirTransType
	{
		/// <summary>
		/// Each code is matched verbatim against LoanTransactionData.Type, and all six are in its
		/// income list.
		/// </summary>
		public const string MUSTAMIR = "MUSTAMIR";
		public const string ISTIRD = "ISTIRD";
		public const string REST = "REST";
		public const string DONATION = "DONATION";
		public const string WAREED = "WAREED";
		public const string TABARU = "TABARU";
	}
}
