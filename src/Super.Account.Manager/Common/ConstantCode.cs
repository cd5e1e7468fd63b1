namespace Super.Account.Manager.Common
{
    /// <summary>
    /// BillHdrHistoryTypeIsDead and PaymentTypeIsBill both hold "SaleGoods", so a comparison cannot
    /// tell them apart. Constants.LOAN_STATUS_OTHERFINISHED is defined from BillHdrStatusIsDead and
    /// follows any change to it.
    /// </summary>
    public static class ConstantCode
    {
        /// <summary>Status of a loan-list row marked for sale (LoanLogic.SetLoanSale).</summary>
        public const string BillHdrStatusIsSale = "Sale";
        /// <summary>BillHdr.Status of a loan whose goods were sold (the forfeited loans LoanLogic.SearchLoanRegister leaves out).</summary>
        public const string BillHdrStatusIsDead = "Forfeit";
        /// <summary>History status and OtherTransaction.Type of a sale (the day book's goods sale).</summary>
        public const string BillHdrHistoryTypeIsDead = "SaleGoods";
        /// <summary>OtherTransaction.Type of principal paid back (as LoanLogic.SetLoanPayment writes it).</summary>
        public const string BillHdrHistoryTypeIsGive = "GiveLoanPayment";
        /// <summary>PaymentHistory.HistoryType of a sale.</summary>
        public const string PaymentTypeIsBill = "SaleGoods";
    }
}
