/*
 * Bundles a loan's BillHdr with borrower details, day counts, interest configs and agreement maps,
 * plus payment interest, penalty and extension amounts.
 */
namespace Super.Account.Manager.Data.Loan
{
	public partial class LoanPaymentInfo
	{
		public BillHdr BillHdr { get; set; }
		public string GoodsGroupName { get; set; }
		public string BorrowerName { get; set; }
		public string BorrowerPhone { get; set; }
		public int LoanDay { get; set; }
		public int LossDay { get; set; }
		public Borrower Borrower { get; set; }
		public InterestConfigData[] InterestConfig { get; set; }
		public AgreementMap[] AgreementMap { get; set; }
		/// <summary>
		/// InterestConfigData has the same element type as InterestConfig, and each array is set
		/// independently.
		/// </summary>
		public InterestConfigData[] InterestConfigData { get; set; }
		public decimal PaymentInterestAmount { get; set; }
		public decimal PaymentPenaltyAmount { get; set; }
		public decimal PaymentExtendInterestAmount { get; set; }
	}
}
