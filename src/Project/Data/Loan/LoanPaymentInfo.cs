namespace Super.Account.Manager.Data.Loan
{
	public partial class LoanPaymentInfo
	{
		public BillHdr BillHdr { get; set; }
		public string GoodsGroupName { get; set; }
		public string BorrowerName { get; set; }
		public string BorrowerPhone { get; set; }
		public int LoanDay { get; set; }
		public int LossDay { get; set; }
	}
}
