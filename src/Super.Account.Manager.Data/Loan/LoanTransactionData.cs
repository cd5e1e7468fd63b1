/*
 * Holds one loan or fund transaction row and derives display values from its Type code: a label
 * and a split of Amount into income or outcome columns. The split rests on the static
 * _IncomeTransaction list, so IncomeAmount plus OutcomeAmount always equals Amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Super.Account.Manager.Data.Loan
{
    public class LoanTransactionData
    {
		public int TransactionID { get; set; }
		public int BillNo { get; set; }
		public DateTime BillDate { get; set; }
		public string Type { get; set; }
        public string TypeName
        {
            get
            {
                // An unknown or null Type falls to default and yields an empty label.
                switch (Type)
                {
                    case "LOAN_ADD": return "تسديد قرض";
                    case "LOAN_EXTEND": return "تمديد قرض";
                    case "LOAN_PAYOUT": return "صرف قرض";
                    case "CANCEL_BILL": return "إلغاء سند";
                    case "MUSTAMIR": return "استعمل مبلغ";
                    case "ISTIRD": return "استرد مبلغ";
                    case "REST": return "راحة وقف";
                    case "DONATION": return "تبرع للوقف";
                    case "WAREED": return "وارد";
                    default:
                        return "";

                }
            }
        }
		public string Note { get; set; }
		public int CreatedBy { get; set; }
		public decimal Amount { get; set; }

        public decimal IncomeAmount
        {
            get
            {
                // For example, a listed Type with Amount 50 gives IncomeAmount 50 and
                // OutcomeAmount 0; any unlisted or null Type counts as outcome.
                if (_IncomeTransaction.Contains(Type))
                    return Amount;
                else
                    return 0;
            }
        }

        public decimal OutcomeAmount
        {
            get
            {
                if (_IncomeTransaction.Contains(Type))
                    return 0;
                else
                    return Amount;
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so a code added to the label switch but not here
        /// lands in OutcomeAmount.
        /// </summary>
        private static List<string> _IncomeTransaction = new List<string> { MustamirTransType.MUSTAMIR, MustamirTransType.ISTIRD, MustamirTransType.REST, MustamirTransType.DONATION, MustamirTransType.WAREED, LoanTransType.ADD ,LoanTransType.EXTEND ,MustamirTransType.TABARU };
    }
}
