namespace Super.Account.Manager.Data.Loan
{
	/// <summary>
	/// One row of a loan list.
	/// </summary>
	public class LoanListData
	{
		public BillHdr BillHdr { get; set; }
		public string Status { get; set; }
		public decimal TotalGiveAmount { get; set; }
	}
}
