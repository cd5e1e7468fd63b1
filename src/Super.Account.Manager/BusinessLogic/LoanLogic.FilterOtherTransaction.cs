/*
 * Picks the held other transactions of type rechargeTransferPL whose bill date falls on a given
 * calendar day.
 */
using Super.Account.Manager.Data;
using Super.Account.Manager.Data.Common;
using Super.Account.Manager.Data.Loan;
using Super.Account.Manager.Entity.Loan;
using Super.Account.Manager.Entity.Loan.Auto;
using Super.Base.Util;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        public List<OtherTransaction> FilterOtherTransaction(DateTime criteriaDate)
        {
            // Comparing yyyyMMdd strings ignores time of day, so a 23:59 bill matches a 00:00
            // criteria date; the type check is case-sensitive.
            return HoldingDataProvider.Instance.OtherTransactions.Where(t => t.BillDate.ToString("yyyyMMdd") == criteriaDate.ToString("yyyyMMdd") && t.Type == "rechargeTransferPL").ToList();
        }
    }
}
