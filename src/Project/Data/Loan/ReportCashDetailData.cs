using System;

namespace Super.Account.Manager.Data.Loan.Report
{
	/// <summary>
	/// Row of the cash detail report: an active loan, its borrower and its next payment.
	/// </summary>
	public class ReportCashDetailData
	{
		public string BillNo { get; set; }
		public string LastName { get; set; }
		public string FirstName { get; set; }
		public int BillHdrID { get; set; }
		public string RegNo { get; set; }
		public string FullName { get; set; }
		public string PhoneNumber { get; set; }
		public string Address { get; set; }
		public DateTime? BeginDate { get; set; }
		public DateTime EndDate { get; set; }
		public string BeginDateStr { get; set; }
		public string EndDateStr { get; set; }
		public decimal LoanAmount { get; set; }
		public string GoodsName { get; set; }
	}
}
