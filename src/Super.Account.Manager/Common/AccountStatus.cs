namespace Super.Account.Manager.Common
{
    /// <summary>
    /// Holds history status strings that are compared as exact text.
    /// </summary>
    public static class AccountStatus
    {
        /// <summary>History status of a deleted loan (LoanLogic.DeleteLoan).</summary>
        public const string LoanRemove = "LoanRemove";
    }
}
