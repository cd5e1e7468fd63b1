/*
 * Groups a borrower with contracts, graphic payments and a balance amount. Both lists stay null
 * until assigned.
 */
using System.Collections.Generic;
using Super.Account.Manager.Entity.Loan.Auto;

namespace Super.Account.Manager.Data.Loan
{
	public partial class GraphicPaymentInfo
	{
		public decimal BalanceAmount { get; set; }
		public Borrower Borrower { get; set; }
		public List<BillContract> Contracts { get; set; }
		public List<GraphicPayment> GraphicPayments { get; set; }
	}
}
