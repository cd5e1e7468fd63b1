namespace Super.Account.Manager.Data.Loan
{
	public enum RateCalcType
	{
		Day = 1,
		Day1 = 2,
		Azan = 3
	}
}
