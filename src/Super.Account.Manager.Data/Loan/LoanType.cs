using System.ComponentModel;

namespace Super.Account.Manager.Data.Loan
{
	/// <summary>
	/// Loan kind; ToValueString() gives the Loan.BillHdr.LoanType code of the members that have one ("C": the instalment loan of SetGraphicLoan).
	/// </summary>
	public enum LoanType
	{
		Day = 1,
		Cycle = 2,
		/// <summary>
		/// Day and Cycle have no Description, so only Installment maps to a stored code.
		/// </summary>
		[Description("C")] Installment = 3
	}
}
