using System.ComponentModel;

namespace Super.Account.Manager.Data.Loan
{
	/// <summary>
	/// Record status; ToValueString() gives the code Loan.BillHdr.Status holds
	/// ("F" as SetLoanBill makes a loan, "Ended" as SetLoanPayment closes it; loans are deleted outright, so no bill holds "Deleted").
	/// </summary>
	public enum Status
	{
		/// <summary>
		/// The Description code is what Loan.BillHdr.Status stores, not the number. Renaming a
		/// Description stops it matching existing rows.
		/// </summary>
		[Description("Deleted")] Deleted = 1,
		[Description("F")] Normal = 2,
		[Description("Ended")] Closed = 3
	}
}
