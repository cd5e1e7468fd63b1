namespace Super.Account.Manager.Common
{
    /// <summary>
    /// Values are matched against BillHdr.LoanType as exact text, so spelling and case must stay as
    /// written.
    /// </summary>
    public static class Category
    {
        /// <summary>
        /// BillHdr.LoanType of the loans that carry a contract and a payment schedule.
        /// </summary>
        public static class LoanType
        {
            /// <summary>Car loan (AutoLogic.CreateRequest).</summary>
            public const string AutoLoan = "Автомашин";
            /// <summary>Instalment loan with a contract (LoanLogic.SetGraphicLoan).</summary>
            public const string FinanceLease = "C";
        }
    }
}
