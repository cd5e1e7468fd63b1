namespace Super.Account.Manager.Data.Loan
{
	public enum LoanType
	{
		Day = 1,
		Cycle = 2,
		Installment = 3
	}
}
