/*
 * Report row for a loan and its borrower, with interest split into total, closing and extension
 * amounts. FinishDate is nullable, so a row may lack it.
 */
using System;

namespace Super.Account.Manager.Data.Loan.Report
{
	/// <summary>
	/// Row of the income report: a finished loan and its borrower.
	/// </summary>
	public class ReportIncomeData
	{
		public int BillHdrID { get; set; }
		public string BillNo { get; set; }
		public string LastName { get; set; }
		public string FirstName { get; set; }
		public string RegNo { get; set; }
		public string FullName { get; set; }
		public DateTime? FinishDate { get; set; }
		public decimal LoanAmount { get; set; }
		/// <summary>
		/// The total is stored as its own value; this class does not add the closing and extension
		/// amounts to get it.
		/// </summary>
		public decimal PaymentTotalInterestAmount { get; set; }
		public decimal PaymentCloseInterestAmount { get; set; }
		public decimal PaymentExtendInterestAmount { get; set; }
		public string Name { get; set; }
		public string CompanyRegisterID { get; set; }
		public DateTime LoanDate { get; set; }
		public DateTime MatureDate { get; set; }
	}
}
