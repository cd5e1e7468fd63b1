namespace Super.Account.Manager.Data.Loan
{
	/// <summary>
	/// A loan with its borrower, and the payment row when asked by it (LoanLogic.GetBillHdrByID).
	/// </summary>
	public partial class LoanCreateResponse
	{
		public BillHdr BillHdr { get; set; }
		/// <summary>
		/// BillDtl stays null unless the caller asked for the payment row.
		/// </summary>
		public BillDtl BillDtl { get; set; }
		public Borrower Borrower { get; set; }
	}
}
