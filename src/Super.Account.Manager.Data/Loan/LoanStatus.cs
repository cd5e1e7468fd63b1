namespace Super.Account.Manager.Data.Loan
{
	/// <summary>
	/// Two members with implicit values: LoanNote is 0 and LoanTemp is 1.
	/// </summary>
	public enum LoanStatus
	{
		LoanNote,
		LoanTemp
	}
}
