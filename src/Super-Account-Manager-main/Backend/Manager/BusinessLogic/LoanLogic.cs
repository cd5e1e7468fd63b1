using Super.Account.Manager.Data;
using Super.Account.Manager.Data.Common;
using Super.Account.Manager.Data.Loan;
using Super.Account.Manager.Entity.Common;
using Super.Account.Manager.Entity.CustomerService;
using Super.Account.Manager.Entity.Loan;
using Super.Account.Manager.Entity.Loan.Auto;
using Super.Account.Manager.Entity.Loan.Common;
using Super.Account.Manager.Entity.Loan.Collection;
using Super.Base.Util;
using Super.Base.Util.Common;
using Super.Base.Util.S3;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Transactions;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        public List<OtherTransaction> FilterOtherTransaction(DateTime criteriaDate)
        {
            return HoldingDataProvider.Instance.OtherTransactions.Where(t => t.BillDate.ToString("yyyyMMdd") == criteriaDate.ToString("yyyyMMdd") && t.Type == "rechargeTransferPL").ToList();
        }
    }
}
