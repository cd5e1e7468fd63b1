using System;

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
		public int BillHdrID { get; set; }
		public int BillDtlID { get; set; }
		public DateTime BillDate { get; set; }
		public string BillNo { get; set; }
		public int GoodsGroupID { get; set; }
		public string GoodsGroupName { get; set; }
		public decimal LoanAmount { get; set; }
		public string LoanType { get; set; }
	}
}
