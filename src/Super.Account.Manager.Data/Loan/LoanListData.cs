/*
 * Wide row type that carries the BillHdr and OtherTransaction entities beside many flat copies of
 * bill, borrower, payment, collateral, insurance and status values. It computes nothing.
 * Value-type fields left unset read as zero or DateTime.MinValue, while the nullable ones stay
 * null.
 */
using System;

namespace Super.Account.Manager.Data.Loan
{
	/// <summary>
	/// One row of a loan list.
	/// </summary>
	public class LoanListData
	{
		/// <summary>
		/// BillHdr and OtherTransaction are entity references that stay null unless the filler sets
		/// them.
		/// </summary>
		public BillHdr BillHdr { get; set; }
		public string Status { get; set; }
		public decimal TotalGiveAmount { get; set; }
		public int BillHdrID { get; set; }
		public int BillDtlID { get; set; }
		/// <summary>
		/// BillDate, LastPaymentDate and CreateDate are non-nullable, so an unset value reads as
		/// DateTime.MinValue rather than null.
		/// </summary>
		public DateTime BillDate { get; set; }
		public string BillNo { get; set; }
		public int GoodsGroupID { get; set; }
		public string GoodsGroupName { get; set; }
		public decimal LoanAmount { get; set; }
		public string LoanType { get; set; }
		public OtherTransaction OtherTransaction { get; set; }
		public string BorrowerName { get; set; }
		public string BorrowerLastName { get; set; }
		public string Phone { get; set; }
		public string ContactPerson { get; set; }
		public decimal MorePaymentAmount { get; set; }
		public DateTime LastPaymentDate { get; set; }
		public decimal TotalPaymentAmount { get; set; }
		public DateTime CreateDate { get; set; }
		public int OtherTransId { get; set; }
		public string InvRef { get; set; }
		public int InvType { get; set; }
		/// <summary>
		/// GoodsGroupId differs from GoodsGroupID only by case. C# treats them as two separate
		/// properties, so setting one leaves the other unchanged.
		/// </summary>
		public int GoodsGroupId { get; set; }
		public string BorrowerId { get; set; }
		public string Borrower { get; set; }
		public string BorrowerCode { get; set; }
		public decimal Amt { get; set; }
		public decimal UnPaidAmt { get; set; }
		public decimal OriginalAmt { get; set; }
		/// <summary>
		/// The nullable types from here on mark values a row may lack. Null means not set, which is
		/// different from zero.
		/// </summary>
		public int? CollateralId { get; set; }
		public DateTime? ReceiveDate { get; set; }
		public DateTime? RepayDate { get; set; }
		public DateTime? ContractHDate { get; set; }
		public DateTime? ContractDate { get; set; }
		public DateTime? OurFinalDate { get; set; }
		public DateTime? BorrowerFinalDate { get; set; }
		public DateTime? OurInsStart { get; set; }
		public DateTime? OurInsEnd { get; set; }
		public DateTime? BorrowerInsStart { get; set; }
		public DateTime? BorrowerInsEnd { get; set; }
		public decimal OurFeeAmt { get; set; }
		public decimal BorrowerFeeAmt { get; set; }
		public string StatusCode { get; set; }
		public int AddedBy { get; set; }
		public int UserId { get; set; }
		public string UserName { get; set; }
		public string GoodsNumber { get; set; }
		public string BankName { get; set; }
		public string BankAccNo { get; set; }
		public string Bail { get; set; }
		public string TeleTran { get; set; }
		public int? Intransit { get; set; }
		/// <summary>
		/// BillNumber is a separate string from BillNo, and nothing here copies one into the other.
		/// </summary>
		public string BillNumber { get; set; }
		public string BorrowerCSN { get; set; }
		public string BorrowerRegister { get; set; }
		public string BorrowerPhone { get; set; }
		/// <summary>
		/// BorrowerLastname differs from BorrowerLastName only in case, so each is a distinct
		/// property with its own value.
		/// </summary>
		public string BorrowerLastname { get; set; }
		public string BorrowerFirstname { get; set; }
		public string BorrowerFullname { get; set; }
		public DateTime? CloseDate { get; set; }
		public DateTime? CompleteDate { get; set; }
		public DateTime? UpdateDate { get; set; }
		public decimal Amount { get; set; }
		public string BranchName { get; set; }
		public string BillStatus { get; set; }
		public string GoodsItemName { get; set; }
		public decimal Rate { get; set; }
		public bool IsEbarimt { get; set; }
		public DateTime? ConfirmDate { get; set; }
		public int? Duration { get; set; }
		public int? ShopCSN { get; set; }
		/// <summary>
		/// ClosedDate and HotDate are int fields, not DateTime, so they hold a number rather than a
		/// calendar date.
		/// </summary>
		public int ClosedDate { get; set; }
		public int HotDate { get; set; }
		public int ReturnStatus { get; set; }
		public decimal ReturnAmount { get; set; }
	}
}
