/*
 * Report row with loan, borrower, goods and company fields. Nothing is computed, and the typed
 * dates have string twins that this class does not keep in step.
 */
using System;

namespace Super.Account.Manager.Data.Loan.Report
{
	/// <summary>
	/// Row of the registration ledger (бүртгэлийн дэвтэр): a loan, its borrower and the borrower's address parts.
	/// </summary>
	public class ReportBurtgelDevterData
	{
		public int BillHdrID { get; set; }
		public string BillNo { get; set; }
		public string LastName { get; set; }
		public string FirstName { get; set; }
		public string Address { get; set; }
		public string AddressCity { get; set; }
		public string AddressDistrict { get; set; }
		public string AddressCommittee { get; set; }
		public string RegNo { get; set; }
		public string FullName { get; set; }
		public DateTime StartDate { get; set; }
		/// <summary>
		/// StartDateStr and EndDateStr are text values set separately from StartDate and EndDate;
		/// no formatting happens here.
		/// </summary>
		public string StartDateStr { get; set; }
		public DateTime EndDate { get; set; }
		public string EndDateStr { get; set; }
		public int DurationDay { get; set; }
		public decimal LoanAmount { get; set; }
		public decimal PaidAmount { get; set; }
		public decimal Cost { get; set; }
		public decimal MonthRate { get; set; }
		public string RateRule { get; set; }
		public int GoodsGroupId { get; set; }
		public string GoodsName { get; set; }
		public decimal GoodsQty { get; set; }
		public string PhoneNumber { get; set; }
		public string Name { get; set; }
		public string CompanyRegisterID { get; set; }
		public DateTime LoanDate { get; set; }
		public decimal OriginalLoanAmount { get; set; }
		public int LoanPeriod { get; set; }
		public decimal DailyInterestRate { get; set; }
		/// <summary>
		/// MonthRate, DailyInterestRate and MonthlyInterestRate are independent decimals, and no
		/// rate is converted from another in this class.
		/// </summary>
		public decimal MonthlyInterestRate { get; set; }
		public string LoanStatus { get; set; }
		public string LoanStatusDescription { get; set; }
		public decimal TotalPaidLoanAmount { get; set; }
		public decimal TotalPaidInterestAmount { get; set; }
		public DateTime MatureDate { get; set; }
		/// <summary>
		/// PhoneNo and PhoneNumber are separate properties, and neither is derived from the other.
		/// </summary>
		public string PhoneNo { get; set; }
		/// <summary>
		/// GoodsGroupID differs from GoodsGroupId only in case, so they are two distinct properties
		/// that hold separate values.
		/// </summary>
		public int GoodsGroupID { get; set; }
		public string GoodsGroupName { get; set; }
		public bool IsEbarimt { get; set; }
	}
}
