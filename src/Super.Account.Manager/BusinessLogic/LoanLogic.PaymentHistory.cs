/*
 * Reads and updates loan billing data through LINQ to SQL with static helpers: it sets the stored
 * last number for the sale-invoice counter, lists a bill header's payment history by date, picks
 * out history rows by type text, and finds the highest numeric bill number. Each method opens its
 * own data context.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Linq;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        public static void SetBillNo(string value)
        {
            var myInvId = "SALE_INVOICE";
            var db = new AxiomDataContext();

            List<InvoiceNumber> m = db.InvoiceNumbers.Where(c => c.InvID == myInvId).ToList();
            // Only the first matching row is changed, and nothing is written when none exists.
            if (m.Count > 0)
            {
                int last = Super.Base.Util.Tools.ConvertUniversal<int>(value);
                m[0].Last = last;
                db.SubmitChanges();
            }
        }

        public static List<PaymentHistory> GetLoanPaymentHistory(int billHdrID)
        {
            var m = from c in new AxiomDataContext().PaymentHistories where c.BillHdrID == billHdrID select c;
            return m.OrderBy(c => c.HistoryDate).ToList();
        }

        public static List<PaymentHistory> GetLoanPaymentHistoryExtend(int billHdrID)
        {
            // Contains matches any history type with "L10" anywhere in it.
            var m = from c in new AxiomDataContext().PaymentHistories where c.HistoryType.Contains("L10") && c.BillHdrID == billHdrID select c;
            return m.OrderBy(c => c.HistoryDate).ToList();
        }
        public static PaymentHistory GetLoanPaymentHistoryClose(int billHdrID)
        {
            var m = (from c in new AxiomDataContext().PaymentHistories where c.HistoryType.Contains("L1PAY") && c.BillHdrID == billHdrID select c).OrderBy(s => s.HistoryDate).ToList();
            // The earliest matching row by date is returned, or null when there is none.
            if (m != null && m.Count > 0)
            {
                return m[0];
            }
            return null;
        }
        public static int ToInt(string value)
        {
            int n = 0;
            // Text that cannot be parsed yields 0.
            int.TryParse(value, out n);
            return n;
        }
        public static int GetMaxBillNo()
        {
            var db = new AxiomDataContext();
            int m = 0;
            // This check is needed because Max throws on an empty list.
            if (db.BillHdrs.Count() > 0)
            {
                // Bill numbers are parsed in memory, so "12" outranks "9".
                m = db.BillHdrs.Select(c => c.BillNo).ToList().Select<string, int>(ToInt).ToList().Max();
            }
            return m;
        }
    }
}
