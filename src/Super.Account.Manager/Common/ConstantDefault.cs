namespace Super.Account.Manager.Common
{
	/// <summary>
	/// Codes the dashboards compare with BillHdr.Status (BS_) and OtherTransaction.Type (ST_),
	/// as LoanLogic.SetLoanBill and SetLoanPayment write them.
	/// </summary>
	public static class ConstantDefault
	{
		/// <summary>
		/// BS_NORMAL equals Constants.LOAN_STATUS_STARTED, and BS_CLOSED equals
		/// LOAN_STATUS_FINISHED. Change each pair together so the dashboards keep matching rows.
		/// </summary>
		public const string BS_NORMAL = "F";
		public const string BS_INPROCESS = "NotEnded";
		public const string BS_CLOSED = "Ended";

		/// <summary>
		/// ST_OUT shares "F" with Constants.LOAN; only the column it is read from tells them apart.
		/// </summary>
		public const string ST_OUT = "F";
		public const string ST_IN = "FinishLoan";
		public const string ST_INCOME = "InterestPayment";
		public const string ST_OTHER_INCOME = "LossData";
	}
}
