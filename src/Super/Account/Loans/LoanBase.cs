namespace Super.Account.Loans
{
	/// <summary>
	/// BillHdr.Status of a loan that is over: paid off (LoanLogic.SetLoanPayment) or its goods sold (LoanLogic.SetLoanSale).
	/// </summary>
	public static class LoanBase
	{
		public const string COMPLETE_STATUS_CODE = "Ended";
		public const string SOLD_STATUS_CODE = Super.Account.Manager.Common.ConstantCode.BillHdrStatusIsDead;
	}
}
