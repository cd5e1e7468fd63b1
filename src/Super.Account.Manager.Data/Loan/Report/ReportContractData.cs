using System.Collections.Generic;

namespace Super.Account.Manager.Data.Loan.Report
{
	/// <summary>
	/// A loan's contract: the bill, its borrower, the borrower's addresses and the contract's payments.
	/// </summary>
	public class ReportContractData
	{
		public BillHdr BillHdr { get; set; }
		public Borrower Borrower { get; set; }
		/// <summary>
		/// Address and AddressStreet are two separate Address rows of the borrower.
		/// </summary>
		public Address Address { get; set; }
		public Address AddressStreet { get; set; }
		/// <summary>
		/// An IEnumerable may be lazy, so enumerating it twice can run its source twice.
		/// </summary>
		public IEnumerable<ReportContractPayment> ReportContractPayment { get; set; }
	}
}
