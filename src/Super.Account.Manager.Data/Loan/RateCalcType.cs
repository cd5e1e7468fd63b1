using System.ComponentModel;

namespace Super.Account.Manager.Data.Loan
{
	/// <summary>
	/// How interest runs; ToValueString() gives the Loan.BillHdr.RateCalcType code of the members that have one ("Daily", as SetLoanPayment reads it).
	/// </summary>
	public enum RateCalcType
	{
		[Description("Daily")] Day = 1,
		/// <summary>
		/// Day1 and Azan have no Description, so only Day maps to a stored code.
		/// </summary>
		Day1 = 2,
		Azan = 3
	}
}
