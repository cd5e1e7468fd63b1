/*
 * Flat record that puts a loan request's own fields beside values from its bill and its borrower.
 * It holds no logic, so every field is exactly what its filler set.
 */
using System;

namespace Super.Account.Manager.Data.Loan.Auto
{
	public class LoanRequestData
	{
		public int BillHdrRequestID { get; set; }
		public int BillHdrID { get; set; }
		public DateTime RequestDate { get; set; }
		public string RequestNo { get; set; }
		public string Status { get; set; }
		public int TranID { get; set; }
		public string BillNo { get; set; }
		public string BorrowerRegNo { get; set; }
		public decimal CostAmount { get; set; }
		public decimal LoanAmount { get; set; }
		public string GoodsName { get; set; }
		public string BorrowerFirstName { get; set; }
		public string BorrowerLastName { get; set; }
		/// <summary>
		/// BorrowerFullName is its own property and is not built here from the first and last
		/// names.
		/// </summary>
		public string BorrowerFullName { get; set; }
		public string BorrowerPhone { get; set; }
	}
}
