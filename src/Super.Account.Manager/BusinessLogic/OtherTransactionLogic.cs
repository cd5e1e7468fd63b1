using System;
using System.Collections.Generic;
using System.Linq;

namespace Super.Account.Manager.BusinessLogic
{
    public class OtherTransactionLogic
    {
        /// <summary>
        /// Transactions of the given type (a fee paid on a bill) booked between the two dates.
        /// </summary>
        public List<OtherTransaction> GetOtherTransactionByPaidFee(string type, DateTime beginDate, DateTime endDate)
        {
            AxiomDataContext dc = new AxiomDataContext();
            // Both bounds are inclusive and compared as given, without widening to whole days. An
            // endDate at midnight therefore excludes later times that day.
            return dc.OtherTransactions.Where(t => t.Type == type && t.BillDate >= beginDate && t.BillDate <= endDate).ToList();
        }
    }
}
