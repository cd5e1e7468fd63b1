/*
 * Builds loan list rows for display from bill headers joined to their goods group and borrower.
 * GetLoanList turns an amount comparison, a status code, a date window, a bill-number fragment and
 * invoice types into delegate filters and projects the matching bills into LoanListData.
 * PrepareLoanListEBarimt runs on a list already built and marks each row that has an entry in
 * PosApiLogs. GetLoanListByStatus starts from OtherTransactions instead, keeping those whose bill
 * appears in the paid-fee results from OtherTransactionLogic. Both list methods order rows by
 * creation date, newest first.
 */
using Super.Account.Manager.Common;
using Super.Account.Manager.Data.Loan;
using Super.Account.Manager.Entity.Loan.Auto;
using Super.Base.Util;
using System;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Security.Policy;
using Tools = Super.Base.Util.Tools;

namespace Super.Account.Manager.BusinessLogic
{

    public partial class LoanLogic
    {
        /// <summary>
        /// Shared by every call to GetLoanListByStatus, whose filter calls it once for each
        /// OtherTransaction row it tests.
        /// </summary>
        private static readonly OtherTransactionLogic otherTransactionLogic = new OtherTransactionLogic();

        #region Get Loan list

        public static List<LoanListData> GetLoanList(string invRef, List<int> invTypes, DateTime beginDate, DateTime endDate,
            string type, decimal amount, string status, bool withCompleteLoan = false)
        {
            using AxiomDataContext dc = new AxiomDataContext();
            // Passes every bill until a switch below replaces it. Because the filters are Func
            // delegates rather than expressions, Where binds to Enumerable.Where, so they run in
            // memory over the rows read from the table.
            var getBillHdrList = new Func<BillHdr, bool>(z => true);

            // A null or empty fragment becomes empty, so the BillNo.Contains test in the query
            // matches every bill.
            if (string.IsNullOrEmpty(invRef))
            {
                invRef = string.Empty;
            }

            // An empty list means no invoice-type restriction in the query.
            if (invTypes == null)
            {
                invTypes = new List<int>();
            }

            // Widens the range to whole days: the begin date starts at midnight and the end date
            // runs to 23:59:59.
            beginDate = new DateTime(beginDate.Year, beginDate.Month, beginDate.Day, 0, 0, 0);
            endDate = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59);

            // An end date of today is pushed three months ahead, so bills dated after today also
            // pass the range test.
            if (endDate.Year == DateTime.Today.Year)
            {
                if (endDate.Month == DateTime.Today.Month)
                {
                    if (endDate.Day == DateTime.Today.Day)
                    {
                        endDate = endDate.AddMonths(3);
                    }
                }
            }

            // Statuses that the "L1" filter leaves out.
            var closeCompletedStatus = new[] { "Ended", "AP" };
            
            // Compares the outstanding amount, LoanAmount minus GiveAmount, with the given amount:
            // LoanAmount 1000 and GiveAmount 400 give 600, which passes ">" for an amount of 500.
            // "LIKE" filters on the bill number instead. Any other value keeps the pass-all
            // filter.
            switch (type)
            {
                case ">":
                    if (type == ">")
                        getBillHdrList = z => z.LoanAmount - z.GiveAmount > amount;
                    break;
                case ">=":
                    getBillHdrList = z => z.LoanAmount - z.GiveAmount >= amount;
                    break;
                case "<":
                    getBillHdrList = z => z.LoanAmount - z.GiveAmount < amount;
                    break;
                case "=":
                    getBillHdrList = z => z.LoanAmount - z.GiveAmount == amount;
                    break;
                case "<=":
                    getBillHdrList = z => z.LoanAmount - z.GiveAmount <= amount;
                    break;
                case "LIKE":
                    getBillHdrList = z => z.BillNo.Contains(invRef);
                    break;
            }
            // Copies the current delegate before the status switch reassigns getBillHdrList, so
            // the amount filter survives. With an unknown status both Where calls apply the same
            // delegate.
            var amountFilter = getBillHdrList;

            DateTime today = DateTime.Today;
            DateTime yesterday = today.AddDays(-1);
            yesterday = new DateTime(yesterday.Year, yesterday.Month, yesterday.Day, 0, 0, 0);

            // Number for today, used by the "Lhot" test.
            var todayNumber = Tools.DateToNumber(today);

            switch (status)
            {
                case "L1":
                    getBillHdrList = z => !closeCompletedStatus.Contains(z.Status);
                    break;

                case "Lall":
                    getBillHdrList = z => z.Status != null;
                    break;

                // Bills whose end date is on or before today, leaving out those whose end date
                // maps to zero or below.
                case "Lhot":
                    getBillHdrList = z =>
                        (Tools.DateToNumber(z.EndDate) <= todayNumber && Tools.DateToNumber(z.EndDate) > 0);
                    break;

                case "Lwarning":
                    {
                        // Runs against the database right away and collects bills flagged with
                        // ShowWarning "0" whose re-contact day is today. The day is built as
                        // year*10000 + month*100 + day before the compare.
                        List<int> listReContactDates = dc.ContactInfos
                            .Where(z =>
                                (z.ShowWarning == "0") && (z.ReContactDate.HasValue &&
                                    ((z.ReContactDate.Value.Year * 10000) + (z.ReContactDate.Value.Month * 100) + (z.ReContactDate.Value.Day)) == todayNumber))
                            .Select(z => z.BillHdrId)
                            .ToList();

                        // The in-memory list of bill ids gathered by the query above.
                        getBillHdrList = z => listReContactDates.Contains(z.BillHdrID);

                        break;
                    }
                case "Lcanc":
                    getBillHdrList = z => z.Status == "AR";
                    break;

                case "Lreturncanc":
                    getBillHdrList = z => z.Status == "AV";
                    break;
                case "Lreturn":
                    getBillHdrList = z => z.Status == "AX";
                    break;
            
                case "Lclosed":
                    // The closed status code depends on the database name: "AH" when it contains
                    // "rates", otherwise "Ended".
                    if (Configuration.DatabaseName.Contains("rates"))
                    {
                        getBillHdrList = z => z.Status == "AH";
                    }
                    else
                    {
                        getBillHdrList = z => z.Status == "Ended";
                    }
                    break;

                case "Lcomp":
                    getBillHdrList = z => z.Status == "Ended";
                    break;

                case "Lpath":
                    getBillHdrList = z => z.Status == "AC";
                    break;

                case "Lsold":
                    getBillHdrList = z => z.Status == ConstantCode.BillHdrStatusIsDead;
                    break;

                case "Lfreeze":
                    getBillHdrList = z => z.Status == "AB";
                    break;
            }

            // Inner joins drop bills with no matching goods group or borrower. The date,
            // bill-number and invoice-type tests run after the amount and status filters.
            List<LoanListData> list = (from b in dc.BillHdrs.Where(amountFilter).Where(getBillHdrList)
                                           .Where(z => z.BillDate >= beginDate && z.BillDate <= endDate && z.BillNo.Contains(invRef) && (invTypes.Count == 0 || invTypes.Contains(z.InvTypeCode)))
                                       join goodsGroup in dc.GoodsGroups on b.GoodsGroupID equals goodsGroup.GoodsGroupID
                                       join bor in dc.Borrowers on b.RegisterNo equals bor.RegNo
                                       select new LoanListData
                                       {
                                           // Borrower fields come from the joined Borrowers row.
                                           // The full name is built from the last name and
                                           // register number.
                                           BillHdrID = b.BillHdrID,
                                           BillNumber = b.BillNo,
                                           BorrowerCSN = bor.RegNo,
                                           BorrowerRegister = bor.RegNo,
                                           BorrowerPhone = bor.Phone1,
                                           BorrowerLastname = bor.LastName,
                                           BorrowerFirstname = bor.Name,
                                           BorrowerFullname = bor.LastName + " " + bor.RegNo,
                                           CloseDate = b.EndDate,
                                           CompleteDate = b.FinishDate,
                                           UpdateDate = b.ModifiedDate,
                                           CreateDate = b.CreatedDate,
                                           Amount = b.MonthRate,
                                           BranchName = goodsGroup.Name,
                                           BillStatus = DocTypes.GetBillHdrStatus(b.Status),
                                           Status = b.Status,
                                           GoodsItemName = b.GoodsName,
                                           Rate = b.MonthRate,
                                           ConfirmDate = b.BillDate,
                                           Duration = b.LoanDay,
                                           ShopCSN = b.CreatedBy,
                                           ClosedDate = DateTime.MinValue.Year,
                                           HotDate = DateTime.MinValue.Year,
                                           ReturnStatus = DateTime.MinValue.Year,
                                           ReturnAmount = 0,
                                       })
                        .OrderByDescending(z => z.CreateDate).ToList();
            _ = dc.Log;
            return list;
        }

        /// <summary>
        /// Sets IsEbarimt on each row of the given list and returns that same list. An empty list
        /// sends no query.
        /// </summary>
        public static List<LoanListData> PrepareLoanListEBarimt(List<LoanListData> list)
        {
            using (AxiomDataContext dc = new AxiomDataContext())
            {
                List<int> billHdrIds = list
                    .Select(z => z.BillHdrID)
                    .ToList();

                HashSet<int> res = new HashSet<int>();
                // Looks up ids in batches of 2000 so each Contains list, sent as SQL parameters,
                // stays under SQL Server's limit of 2100. For example, 4500 ids give batches of
                // 2000, 2000 and 500.
                for (int i = 0; i < billHdrIds.Count; i += 2000)
                {
                    var batch = billHdrIds.Skip(i).Take(2000).ToList();
                    foreach (var item in dc.PosApiLogs.Where(z => batch.Contains(Convert.ToInt32(z.InvoiceID)))
                        .Select(z => Convert.ToInt32(z.InvoiceID))
                        .ToList()) 
                    {
                        // The set absorbs duplicate invoice ids when several log rows share one.
                        res.Add(item);
                    }
                }

                foreach (LoanListData item in list)
                {
                    item.IsEbarimt = res.Contains(item.BillHdrID);
                }
            }

            return list;
        }
        #endregion

        #region RepaymentPlan

        /// <summary>
        /// Returns one row per matching OtherTransaction, so a bill with several matching
        /// transactions appears more than once.
        /// </summary>
        public static List<LoanListData> GetLoanListByStatus(string status, DateTime beginDate, DateTime endDate)
        {
            using AxiomDataContext dc = new AxiomDataContext();
            // The lambda captures beginDate and endDate as variables, so the normalized values set
            // below are the ones passed to GetOtherTransactionByPaidFee when the filter runs. That
            // call runs again for each transaction tested.
            var getBillHdrList = new Func<OtherTransaction, bool>(z => otherTransactionLogic.GetOtherTransactionByPaidFee(status, beginDate, endDate)
                .Select(item => item.BillHdrID).Contains(z.BillHdrID));

            // Same whole-day range and three-month extension as in GetLoanList. Here the dates
            // reach the query only through the paid-fee lookup.
            beginDate = new DateTime(beginDate.Year, beginDate.Month, beginDate.Day, 0, 0, 0);
            endDate = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59);

            if (endDate.Year == DateTime.Today.Year)
            {
                if (endDate.Month == DateTime.Today.Month)
                {
                    if (endDate.Day == DateTime.Today.Day)
                    {
                        endDate = endDate.AddMonths(3);
                    }
                }
            }

            // Runs in memory because of the delegate filter. Bills with no goods group or borrower
            // are dropped by the inner joins.
            List<LoanListData> result = (from ot in dc.OtherTransactions.Where(getBillHdrList)
                                           join b in dc.BillHdrs on ot.BillHdrID equals b.BillHdrID
                                           join goodsGroup in dc.GoodsGroups on b.GoodsGroupID equals goodsGroup.GoodsGroupID
                                           join bor in dc.Borrowers on b.RegisterNo equals bor.RegNo
                                           select new LoanListData
                                           {
                                               // Fills the same fields as GetLoanList except
                                               // ClosedDate, HotDate, ReturnStatus and
                                               // ReturnAmount, which keep their defaults.
                                               BillHdrID = b.BillHdrID,
                                               BillNumber = b.BillNo,
                                               BorrowerCSN = bor.RegNo,
                                               BorrowerRegister = bor.RegNo,
                                               BorrowerPhone = bor.Phone1,
                                               BorrowerLastname = bor.LastName,
                                               BorrowerFirstname = bor.Name,
                                               BorrowerFullname = bor.LastName + " " + bor.RegNo,
                                               CloseDate = b.EndDate,
                                               CompleteDate = b.FinishDate,
                                               UpdateDate = b.ModifiedDate,
                                               CreateDate = b.CreatedDate,
                                               Amount = b.MonthRate,
                                               BranchName = goodsGroup.Name,
                                               BillStatus = DocTypes.GetBillHdrStatus(b.Status),
                                               Status = b.Status,
                                               GoodsItemName = b.GoodsName,
                                               Rate = b.MonthRate,
                                           }).OrderByDescending(z => z.CreateDate).ToList();

            return result;
        }


        #endregion
    }
}
