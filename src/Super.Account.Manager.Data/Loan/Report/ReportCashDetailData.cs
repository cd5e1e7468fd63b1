/*
 * Report row with a loan's borrower, amounts, rates and one schedule entry. BeginDate is the only
 * nullable date, so a row may lack it while EndDate and the schedule date always hold a value.
 */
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
		/// <summary>
		/// BeginDateStr and EndDateStr are strings set apart from the typed dates; this class does
		/// no formatting.
		/// </summary>
		public string BeginDateStr { get; set; }
		public string EndDateStr { get; set; }
		public decimal LoanAmount { get; set; }
		public string GoodsName { get; set; }
		public string Name { get; set; }
		public string CompanyRegisterID { get; set; }
		public DateTime LoanDate { get; set; }
		public decimal OriginalLoanAmount { get; set; }
		public int LoanPeriod { get; set; }
		public decimal DailyInterestRate { get; set; }
		public decimal MonthlyInterestRate { get; set; }
		public DateTime MatureDate { get; set; }
		public string PhoneNo { get; set; }
		/// <summary>
		/// These three schedule fields describe a single schedule entry, not a list.
		/// </summary>
		public decimal ScheduleLoanAmount { get; set; }
		public DateTime ScheduleDate { get; set; }
		public decimal ScheduleInterestAmount { get; set; }
		public decimal FineRate { get; set; }
	}
}
