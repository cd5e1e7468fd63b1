using System;

namespace Super.Account.Manager.Data.Loan.Report
{
	/// <summary>
	/// Row of the cash detail report: an active loan, its borrower and its next payment.
	/// </summary>
	public class ReportCashDetailData
	{
		public string BillNo { get; set; }
		public string Name { get; set; }
		public string CompanyRegisterID { get; set; }
		public string LastName { get; set; }
		public string FirstName { get; set; }
		public DateTime LoanDate { get; set; }
		public decimal OriginalLoanAmount { get; set; }
		public int LoanPeriod { get; set; }
		public decimal DailyInterestRate { get; set; }
		public decimal MonthlyInterestRate { get; set; }
		public DateTime MatureDate { get; set; }
		public string PhoneNo { get; set; }
		public decimal ScheduleLoanAmount { get; set; }
		public DateTime ScheduleDate { get; set; }
		public decimal ScheduleInterestAmount { get; set; }
		public decimal FineRate { get; set; }
	}
}
