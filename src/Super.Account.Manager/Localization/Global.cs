using System.Collections.Generic;

namespace Super.Account.Manager.Localization
{
    /// <summary>
    /// The string table: each id gives the string its call site needs.
    /// </summary>
    public static class Global
    {
        private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>
        {
            { 3104, "Code" }, { 3116, "Name" }, { 3260, "IsNoat" }, { 3276, "CreatedBy" }, { 3298, "CreatedDate" },
            { 3324, "ModifiedBy" }, { 3348, "ModifiedDate" }, { 3762, "AccountGroupID" }, { 3826, "CurrencyID" },
            { 3902, "Type" }, { 3914, "AccountID" }, { 3936, "IsPassive" }, { 3958, "ItemID" }, { 3974, "ItemGroupID" },
            { 4000, "MeasureID" }, { 4022, "Cost" }, { 4034, "Price" }, { 4048, "SalePrice" }, { 4070, "BarCode" },
            { 4088, "ClassificationCode" },
            { 9980, "{0} - {1}" },
            // LoanLogic.LoanListSale: BillHdr.Status codes (SetLoanBill "F", SetLoanPayment "NotEnded"/"Ended", the sales lists' "진행"),
            // OtherTransaction.Type of a loan ("F"), BillHdr.LoanType of a contract loan ("C"), the consignment login, the sales list's tab keys.
            { 10284, "F" }, { 10308, "NotEnded" }, { 10774, "Ended" }, { 10884, "Ended" }, { 13682, "위탁영업" },
            { 23190, "Loan" }, { 23196, "Extend" }, { 23204, "Close" }, { 23212, "Sale" }, { 27598, "F" }, { 28028, "NotEnded" },
            { 28097, "C" }, { 28119, "진행" }, { 28608, "NotEnded" }, { 29312, "LoanRegister" }, { 29340, "F" },
        };

        /// <summary>
        /// An id that is not in the table throws KeyNotFoundException. Several ids share one text,
        /// so edit only the id your call site uses, not every entry with that text.
        /// </summary>
        public static string GetString(int id)
        {
            return Strings[id];
        }
    }
}
