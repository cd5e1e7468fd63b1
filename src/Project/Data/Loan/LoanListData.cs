using System;

namespace Super.Account.Manager.Data.Loan
{
	/// <summary>
	/// Row of the loan lists (a loan with its borrower and goods group).
	/// </summary>
	public class LoanListData
	{
		public int BillHdrID { get; set; }
		public string BillNumber { get; set; }
		public string BorrowerCSN { get; set; }
		public string BorrowerRegister { get; set; }
		public string BorrowerPhone { get; set; }
		public string BorrowerLastname { get; set; }
		public string BorrowerFirstname { get; set; }
		public string BorrowerFullname { get; set; }
		public DateTime? CloseDate { get; set; }
		public DateTime? CompleteDate { get; set; }
		public DateTime? UpdateDate { get; set; }
		public DateTime CreateDate { get; set; }
		public decimal Amount { get; set; }
		public string BranchName { get; set; }
		public string BillStatus { get; set; }
		public string Status { get; set; }
		public string GoodsItemName { get; set; }
		public decimal Rate { get; set; }
		public bool IsEbarimt { get; set; }
		public DateTime? ConfirmDate { get; set; }
		public int? Duration { get; set; }
		public int? ShopCSN { get; set; }
		public int ClosedDate { get; set; }
		public int HotDate { get; set; }
		public int ReturnStatus { get; set; }
		public decimal ReturnAmount { get; set; }
		public BillHdr BillHdr { get; set; }
		public decimal TotalGiveAmount { get; set; }
	}
}
