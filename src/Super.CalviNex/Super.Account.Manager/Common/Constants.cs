namespace Super.Account.Manager.Common
{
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
            public const string Cash = "CASH";
            public const string Bank = "BANK";
        }

        /// <summary>
        /// Invoice types (InvoiceMap.InvType, System.InvoiceNumber.InvID).
        /// </summary>
        public static class AccInvoiceType
        {
            public const string Cash = "Cash";
            public const string Bill = "Bill";
            public const string CashExpense = "CashExpense";
        }
    }
}
