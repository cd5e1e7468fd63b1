namespace Super.Account.Manager.Common
{
    /// <summary>
    /// Several codes share a value across different columns. LOAN and LOAN_STATUS_STARTED are both
    /// "F", as are ConstantDefault.BS_NORMAL and ST_OUT. A code only means something together with
    /// the column it is compared against.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Bill number a new invoice carries until it is given the next number of its series.
        /// </summary>
        public const string AutoInvoiceNumber = "Auto";

        /// <summary>
        /// Codes held in System.Account.Type.
        /// </summary>
        public static class AccAccountType
        {
            /// <summary>
            /// These are stored values, so renaming one leaves existing rows with the old text.
            /// </summary>
            public const string Cash = "CASH";
            public const string Bank = "BANK";
        }

        /// <summary>
        /// Invoice types (InvoiceMap.InvType, System.InvoiceNumber.InvID).
        /// </summary>
        public static class AccInvoiceType
        {
            /// <summary>
            /// Stored in InvType and InvID, so renaming a type leaves existing rows under the old
            /// name.
            /// </summary>
            public const string Cash = "Cash";
            public const string Bill = "Bill";
            public const string CashExpense = "CashExpense";
        }

        /// <summary>PaymentHistory.HistoryType of a new loan (LoanLogic.SetLoanBill, SetGraphicLoan).</summary>
        public const string LOAN = "F";
        /// <summary>PaymentHistory.HistoryType of an extension (read by LoanLogic.GetLoanPaymentHistoryExtend).</summary>
        public const string LOAN_EXTEND = "L10";
        /// <summary>Instalment payment: principal transaction, history type (read by LoanLogic.GetLoanPaymentHistoryClose) and history status.</summary>
        public const string LOAN_PAY = "L1PAY";
        /// <summary>OtherTransaction.Type of the interest of an instalment.</summary>
        public const string LOAN_RETURN_RATE = "L1RATE";
        /// <summary>OtherTransaction.Type of the late fee of an instalment.</summary>
        public const string LOQN_RETURN_LOSS = "L1LOSS";
        /// <summary>OtherTransaction.Type of money paid beyond an instalment, kept for the next one.</summary>
        public const string LOAN_PREPAY = "L1PREPAY";
        /// <summary>OtherTransaction.Type of money paid before, used for an instalment.</summary>
        public const string LOAN_PREPAY_USED = "L1PREUSED";

        /// <summary>BillHdr.Status of a new loan (LoanLogic.SetLoanBill).</summary>
        public const string LOAN_STATUS_STARTED = "F";
        /// <summary>BillHdr.Status the day close gives a loan past its end date.</summary>
        public const string LOAN_STATUS_OVERDUE = "D";
        /// <summary>BillHdr.Status of a loan paid off (LoanLogic.SetLoanPayment).</summary>
        public const string LOAN_STATUS_FINISHED = "Ended";
        /// <summary>BillHdr.Status of a loan whose goods were sold (LoanLogic.SetLoanSale).</summary>
        public const string LOAN_STATUS_OTHERFINISHED = ConstantCode.BillHdrStatusIsDead;
    }
}
