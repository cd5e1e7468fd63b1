namespace Super.Account.Manager.Common
{
    public static class Constants
    {
        /// <summary>BillHdr.Status of a new loan (LoanLogic.SetLoanBill).</summary>
        public const string LOAN_STATUS_STARTED = "F";
        /// <summary>BillHdr.Status the day close gives a loan past its end date.</summary>
        public const string LOAN_STATUS_OVERDUE = "D";
        /// <summary>BillHdr.Status of a loan paid off (LoanLogic.SetLoanPayment).</summary>
        public const string LOAN_STATUS_FINISHED = "Ended";
        /// <summary>BillHdr.Status of a loan whose goods were sold (LoanLogic.SetLoanSale).</summary>
        public const string LOAN_STATUS_OTHERFINISHED = "Dead";
    }
}
