/*
 * Builds two loan list reports by reading AxiomDataContext tables and projecting the matching rows
 * into LoanListData. GetLoanListDetailByStatus starts from OtherTransactions filtered by a
 * whole-day date range, a transaction type and the status of each row's BillHdr. It then joins
 * BillHdrs, GoodsGroups and Borrowers, adding distinct payment-history ids for one status, and
 * sorts oldest first. GetLoanListSale fills in its optional filters, picks one BillHdr predicate
 * from type and isCompleted, joins GoodsGroups and Borrowers, and sorts newest first. Both
 * predicates are plain delegates, so filtering and joining run in memory, and the GetLoanListSale
 * predicates also read the static nonPaymentPossessionPlan and StartupInfo state.
 */
using static Super.Account.Manager.Localization.Global;
using Super.Account.Manager.Common;
using Super.Account.Manager.Data.Loan;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        /// <summary>
        /// Lower bound on BillDate that every GetLoanListSale predicate checks in addition to
        /// beginDate. Nothing in this file assigns it, so the query uses whatever value it holds
        /// when ToList runs. At its default value it rejects no bill date, and then beginDate alone
        /// sets the lower limit.
        /// </summary>
        private static DateTime nonPaymentPossessionPlan;

        #region 질권설정조회
        /// <summary>
        /// 질권설정조회
        /// </summary>
        public static List<LoanListData> GetLoanListDetailByStatus(string status, DateTime beginDate, DateTime endDate)
        {
            #region <= 검색조건 =>
            // Returns the OtherTransactions of one transaction type whose BillDate falls within
            // the given days and whose BillHdr status is in the allowed set, enriched with bill,
            // goods group, borrower and user data. A new context is created per call, and every
            // query below runs against it during the ToList calls.
            AxiomDataContext db = new AxiomDataContext();
            // The time of day is dropped, so a beginDate at 14:30 becomes 00:00:00 of the same day
            // and bills from earlier that day still match.
            beginDate = new DateTime(beginDate.Year, beginDate.Month, beginDate.Day, 0, 0, 0);
            // The end is pushed to 23:59:59 so bills dated at any whole second of the last day
            // pass the endDate >= BillDate test. Without this, an endDate at midnight would
            // exclude that whole day.
            endDate = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59);
            // Set of BillHdr statuses a transaction's bill may have to be included; the whereFunc
            // below checks membership in it.
            List<string> statusTypes = new List<string>();

            // The requested status itself is always allowed.
            statusTypes.Add(status);
            // When the requested status is the GetString(10284) value, a second status,
            // GetString(10308), is also accepted. For the GetString(10774) branch the set holds
            // only that one value.
            if (GetString(10284).Equals(status))                               //대출(연기,영업확인 포함)
            {
                // Widening happens here, before whereFunc is built, because the lambda captures
                // the list and reads it at enumeration time.
                statusTypes.Add(GetString(10308));                             //영업확인                
            }

            #endregion

            #region <= 조건별 검색 =>

            // Because this is a Func rather than an expression, Where binds to Enumerable.Where,
            // so each OtherTransactions row is read and tested in memory. For each row that passes
            // the date and type tests, the && short-circuit lets the Single call run a separate
            // BillHdrs lookup. Single throws if no BillHdr, or more than one, has that BillHdrID,
            // so every matching transaction must reference exactly one bill.
            Func<OtherTransaction, bool> whereFunc = t => endDate >= t.BillDate &&
                                                    beginDate <= t.BillDate &&
                                                    GetString(27598).Equals(t.Type) &&
                                                    statusTypes.Contains(db.BillHdrs.Single(b => b.BillHdrID == t.BillHdrID).Status);

            // Starts empty and stays empty when status matches neither branch below, so an unknown
            // status returns an empty list rather than null.
            List<LoanListData> list = new List<LoanListData>();

            // Branch for the GetString(10774) status: transactions are joined to their bill, then
            // goods group, then borrower. Each Join is an inner join, so a transaction whose bill,
            // goods group or borrower is missing is dropped. The second projection does not copy
            // GoodsGroupId, so result rows carry the goods group's Name in GoodsNumber instead.
            // Borrower is only filled by the final Borrowers join. UserName is looked up per row
            // from Users by the creating user's id, and FirstOrDefault leaves it null when no user
            // matches.
            if (status == GetString(10774))
            {
                // Rows come back ordered by the transaction's CreatedDate, oldest first.
                list = db.OtherTransactions.Where(whereFunc)
                                                        .Join(db.BillHdrs, o => o.BillHdrID, b => b.BillHdrID, (o, b) => new LoanListData
                                                        {
                                                            OtherTransId = o.TranID,
                                                            InvRef = b.BillNo,
                                                            InvType = b.InvTypeCode,
                                                            GoodsGroupId = b.GoodsGroupID,
                                                            BorrowerId = b.RegisterNo,
                                                            BillDate = b.BillDate,
                                                            Amt = o.Amount,
                                                            CreateDate = o.CreatedDate,
                                                            ReceiveDate = b.CloseToDate,
                                                            RepayDate = b.CloseFromDate,
                                                            ContractHDate = b.ContractHDate,
                                                            ContractDate = b.ContractDate,
                                                            OurFinalDate = b.OurFinalDate,
                                                            BorrowerFinalDate = b.BorrowerFinalDate,
                                                            OurInsStart = b.OurInsStart,
                                                            OurInsEnd = b.OurInsEnd,
                                                            BorrowerInsStart = b.BorrowerInsStart,
                                                            BorrowerInsEnd = b.BorrowerInsEnd,
                                                            OurFeeAmt = b.OurFeeAmt,
                                                            BorrowerFeeAmt = b.BorrowerFeeAmt,
                                                            StatusCode = b.Status,
                                                            AddedBy = o.CreatedBy
                                                        })
                                                        .Join(db.GoodsGroups, l => l.GoodsGroupId, g => g.GoodsGroupID, (l, g) => new LoanListData
                                                        {
                                                            OtherTransId = l.OtherTransId,
                                                            InvRef = l.InvRef,
                                                            InvType = l.InvType,
                                                            BorrowerId = l.BorrowerId,
                                                            Borrower = l.Borrower,
                                                            BillDate = l.BillDate,
                                                            Amt = l.Amt,
                                                            CreateDate = l.CreateDate,
                                                            ReceiveDate = l.ReceiveDate,
                                                            RepayDate = l.RepayDate,
                                                            GoodsNumber = g.Name,
                                                            UserId = l.AddedBy,
                                                            StatusCode = l.StatusCode,
                                                            ContractHDate = l.ContractHDate,
                                                            ContractDate = l.ContractDate,
                                                            OurFinalDate = l.OurFinalDate,
                                                            BorrowerFinalDate = l.BorrowerFinalDate,
                                                            OurInsStart = l.OurInsStart,
                                                            OurInsEnd = l.OurInsEnd,
                                                            BorrowerInsStart = l.BorrowerInsStart,
                                                            BorrowerInsEnd = l.BorrowerInsEnd,
                                                            OurFeeAmt = l.OurFeeAmt,
                                                            BorrowerFeeAmt = l.BorrowerFeeAmt
                                                        })
                                                        .Join(db.Borrowers, l => l.BorrowerId, b => b.RegNo, (l, b) => new LoanListData
                                                        {
                                                            OtherTransId = l.OtherTransId,
                                                            InvRef = l.InvRef,
                                                            InvType = l.InvType,
                                                            BorrowerId = l.BorrowerId,
                                                            Borrower = b.Name,
                                                            BillDate = l.BillDate,
                                                            Amt = l.Amt,
                                                            CreateDate = l.CreateDate,
                                                            ReceiveDate = l.ReceiveDate,
                                                            RepayDate = l.RepayDate,
                                                            GoodsNumber = l.GoodsNumber,
                                                            UserId = l.UserId,
                                                            UserName = db.Users.Where(u => u.UserID == l.UserId).Select(u => u.Name).FirstOrDefault(),
                                                            StatusCode = l.StatusCode,
                                                            BorrowerCode = b.RegNo,
                                                            BorrowerName = b.Name,
                                                            ContractHDate = l.ContractHDate,
                                                            ContractDate = l.ContractDate,
                                                            OurFinalDate = l.OurFinalDate,
                                                            BorrowerFinalDate = l.BorrowerFinalDate,
                                                            OurInsStart = l.OurInsStart,
                                                            OurInsEnd = l.OurInsEnd,
                                                            BorrowerInsStart = l.BorrowerInsStart,
                                                            BorrowerInsEnd = l.BorrowerInsEnd,
                                                            OurFeeAmt = l.OurFeeAmt,
                                                            BorrowerFeeAmt = l.BorrowerFeeAmt
                                                        }).OrderBy(o => o.CreateDate).ToList();
            }
            else if (status == GetString(10284))
            {
                // Same chain as the branch above, plus a join against the distinct TranIDs in
                // PaymentHistories, which keeps only transactions that have at least one payment
                // history row. Distinct stops repeated histories from multiplying results. For
                // example, three history rows with the same TranID still yield one output row, not
                // three. The status set here also includes GetString(10308), as added earlier.
                list = db.OtherTransactions.Where(whereFunc)
                                                        .Join(db.BillHdrs, o => o.BillHdrID, b => b.BillHdrID, (o, b) => new LoanListData
                                                        {
                                                            OtherTransId = o.TranID,
                                                            InvRef = b.BillNo,
                                                            InvType = b.InvTypeCode,
                                                            GoodsGroupId = b.GoodsGroupID,
                                                            BorrowerId = b.RegisterNo,
                                                            BillDate = b.BillDate,
                                                            Amt = o.Amount,
                                                            CreateDate = o.CreatedDate,
                                                            ReceiveDate = b.CloseToDate,
                                                            RepayDate = b.CloseFromDate,
                                                            ContractHDate = b.ContractHDate,
                                                            ContractDate = b.ContractDate,
                                                            OurFinalDate = b.OurFinalDate,
                                                            BorrowerFinalDate = b.BorrowerFinalDate,
                                                            OurInsStart = b.OurInsStart,
                                                            OurInsEnd = b.OurInsEnd,
                                                            BorrowerInsStart = b.BorrowerInsStart,
                                                            BorrowerInsEnd = b.BorrowerInsEnd,
                                                            OurFeeAmt = b.OurFeeAmt,
                                                            BorrowerFeeAmt = b.BorrowerFeeAmt,
                                                            StatusCode = b.Status,
                                                            AddedBy = o.CreatedBy
                                                        })
                                                        .Join(db.PaymentHistories.Select(p => p.TranID).Distinct(), l => l.OtherTransId, p => p, (l, p) => l)
                                                        .Join(db.GoodsGroups, l => l.GoodsGroupId, g => g.GoodsGroupID, (l, g) => new LoanListData
                                                        {
                                                            OtherTransId = l.OtherTransId,
                                                            InvRef = l.InvRef,
                                                            InvType = l.InvType,
                                                            BorrowerId = l.BorrowerId,
                                                            Borrower = l.Borrower,
                                                            BillDate = l.BillDate,
                                                            Amt = l.Amt,
                                                            CreateDate = l.CreateDate,
                                                            ReceiveDate = l.ReceiveDate,
                                                            RepayDate = l.RepayDate,
                                                            GoodsNumber = g.Name,
                                                            UserId = l.AddedBy,
                                                            StatusCode = l.StatusCode,
                                                            ContractHDate = l.ContractHDate,
                                                            ContractDate = l.ContractDate,
                                                            OurFinalDate = l.OurFinalDate,
                                                            BorrowerFinalDate = l.BorrowerFinalDate,
                                                            OurInsStart = l.OurInsStart,
                                                            OurInsEnd = l.OurInsEnd,
                                                            BorrowerInsStart = l.BorrowerInsStart,
                                                            BorrowerInsEnd = l.BorrowerInsEnd,
                                                            OurFeeAmt = l.OurFeeAmt,
                                                            BorrowerFeeAmt = l.BorrowerFeeAmt
                                                        })
                                                        .Join(db.Borrowers, l => l.BorrowerId, b => b.RegNo, (l, b) => new LoanListData
                                                        {
                                                            OtherTransId = l.OtherTransId,
                                                            InvRef = l.InvRef,
                                                            InvType = l.InvType,
                                                            BorrowerId = l.BorrowerId,
                                                            Borrower = b.Name,
                                                            BillDate = l.BillDate,
                                                            Amt = l.Amt,
                                                            CreateDate = l.CreateDate,
                                                            ReceiveDate = l.ReceiveDate,
                                                            RepayDate = l.RepayDate,
                                                            GoodsNumber = l.GoodsNumber,
                                                            UserId = l.UserId,
                                                            UserName = db.Users.Where(u => u.UserID == l.UserId).Select(u => u.Name).FirstOrDefault(),
                                                            StatusCode = l.StatusCode,
                                                            BorrowerCode = b.RegNo,
                                                            BorrowerName = b.Name,
                                                            ContractHDate = l.ContractHDate,
                                                            ContractDate = l.ContractDate,
                                                            OurFinalDate = l.OurFinalDate,
                                                            BorrowerFinalDate = l.BorrowerFinalDate,
                                                            OurInsStart = l.OurInsStart,
                                                            OurInsEnd = l.OurInsEnd,
                                                            BorrowerInsStart = l.BorrowerInsStart,
                                                            BorrowerInsEnd = l.BorrowerInsEnd,
                                                            OurFeeAmt = l.OurFeeAmt,
                                                            BorrowerFeeAmt = l.BorrowerFeeAmt
                                                        }).OrderBy(o => o.CreateDate).ToList();
            }

            #endregion

            // Holds the result of whichever branch ran, or the empty list from above.
            return list;
        }
        #endregion

        #region <= 매출조회 =>

        /// <summary>
        /// Returns the BillHdrs that match a bill number, invoice types, a whole-day date range, a
        /// type-dependent status and employee rule and, for some types, a contract price, joined to
        /// goods group and borrower data and sorted newest first. Null or empty arguments mean "no
        /// filter" for invRef and invTypes. The two employee lists are also extended inside the
        /// method, so a caller's non-null list object gains the added ids.
        /// </summary>
        public static List<LoanListData> GetLoanListSale(string invRef, List<int> invTypes, DateTime beginDate, DateTime endDate, string type, decimal amount, List<int> firstEmployeeID, List<int> secondEmployeeID, bool isCompleted = false)
        {
            #region <= 검색조건 =>
            // A fresh context per call; the delegate filter and joins below enumerate its tables
            // in memory when ToList runs.
            AxiomDataContext db = new AxiomDataContext();
            // Starts as a predicate that accepts every bill. If type matches none of the values
            // tested below, it stays that way and every BillHdr that joins to a goods group and
            // borrower is returned.
            Func<BillHdr, bool> whereFunc = t => true;

            // A null bill number becomes empty, and the predicates treat empty as "match any
            // BillNo".
            if (string.IsNullOrEmpty(invRef))
            {
                invRef = string.Empty;
            }

            // A null list becomes empty, and an empty invTypes list means the invoice type is not
            // checked.
            if (invTypes == null)
            {
                invTypes = new List<int>();
            }

            // Replaced with an empty list so the Contains checks in the predicates cannot fail on
            // null.
            if (firstEmployeeID == null)
            {
                firstEmployeeID = new List<int>();
            }

            // Same reasoning as for firstEmployeeID; the list then receives at least the 0 added
            // next.
            if (secondEmployeeID == null)
            {
                secondEmployeeID = new List<int>();
            }
            // Adding 0 makes bills whose second-employee id is 0 pass the employee test. In the
            // non-contract branches, a bill with SecondEmployeeID 0 matches even when its
            // CreatedBy is not in firstEmployeeID. This appends to the caller's list when one was
            // passed in, so reusing that list adds another 0.
            secondEmployeeID.Add(0);

            // When the logged-in user's LoginName equals GetString(13682), that user's id is added
            // to both lists. Bills the user created or is second employee on then pass the
            // employee test, in addition to any ids the caller supplied.
            if (StartupInfo.CurrentUser.LoginName == GetString(13682))                     //  위탁영업
            {
                firstEmployeeID.Add(StartupInfo.CurrentUser.UserID);
                secondEmployeeID.Add(StartupInfo.CurrentUser.UserID);
            }

            // Time of day is cleared so the range starts at 00:00:00 of beginDate's day.
            beginDate = new DateTime(beginDate.Year, beginDate.Month, beginDate.Day, 0, 0, 0);
            // The range ends at 23:59:59 of endDate's day, so a call with the same date for both
            // covers that entire day.
            endDate = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59);

            // Only the GetString(29312) type uses a status value here; any other type leaves
            // statusType empty.
            bool isLoanRegister = GetString(29312).Equals(type);
            // An empty statusType disables the status check in the non-completed contract
            // predicate. So for type "" that predicate accepts any status, while for
            // GetString(29312) it requires one.
            var statusType = (isLoanRegister) ? GetString(29340) : "";
            // Only the isCompleted branches read closeType, so those predicates require the bill
            // status to equal GetString(10884).
            string closeType = isCompleted ? GetString(10884) : GetString(28608);

            // Contract-based branch, used for GetString(29312) and for an empty type. Besides
            // dates, loan type, business type, bill number and invoice type, a bill must have a
            // non-zero ContractFirstEmployeeID equal to its CreatedBy. Its ContractLocalPrice must
            // also equal amount exactly. For example, amount 0 keeps only bills whose contract
            // price is 0.
            if (type == GetString(29312) || type == "")
            {
                    // Completed bills are matched on the single closeType status instead of
                    // statusType.
                    if (isCompleted)
                    {
                        // The employee test here uses the contract employee ids, not CreatedBy and
                        // SecondEmployeeID as in the branches below. A match in either list is
                        // enough.
                        whereFunc = t => endDate >= t.BillDate &&
                                            beginDate <= t.BillDate &&
                                            t.BillDate >= nonPaymentPossessionPlan &&
                                            GetString(28097).Equals(t.LoanType) &&
                                            closeType.Equals(t.Status) &&
                                            StartupInfo.BusinessTypes.Contains(t.BusinessType) &&
                                            ((String.IsNullOrEmpty(invRef)) ? true : invRef.Equals(t.BillNo)) &&
                                            (invTypes.Count == 0 ? true : invTypes.Contains(t.InvTypeCode)) &&
                                            (t.ContractFirstEmployeeID != 0 && t.ContractFirstEmployeeID == t.CreatedBy
                                          && t.ContractLocalPrice == amount 
                                          && (firstEmployeeID.Contains(t.ContractFirstEmployeeID) || secondEmployeeID.Contains(t.ContractSecondEmployeeID)));
                    }
                    else
                    {
                        // statusType.Contains is string.Contains, so a bill passes when its Status
                        // occurs as a substring of statusType, not only when it equals it.
                        whereFunc = t => endDate >= t.BillDate &&
                                            beginDate <= t.BillDate &&
                                            t.BillDate >= nonPaymentPossessionPlan &&
                                            GetString(28097).Equals(t.LoanType) &&
                                            ((String.IsNullOrEmpty(statusType)) ? true : statusType.Contains(t.Status)) &&
                                            StartupInfo.BusinessTypes.Contains(t.BusinessType) &&
                                            ((String.IsNullOrEmpty(invRef)) ? true : invRef.Equals(t.BillNo)) &&
                                            (invTypes.Count == 0 ? true : invTypes.Contains(t.InvTypeCode)) &&
                                            (t.ContractFirstEmployeeID != 0 && t.ContractFirstEmployeeID == t.CreatedBy
                                          && t.ContractLocalPrice == amount
                                          && (firstEmployeeID.Contains(t.ContractFirstEmployeeID) || secondEmployeeID.Contains(t.ContractSecondEmployeeID)));
                    }
            }
            else if (type == GetString(23190))
            {
                    // From here on, the GetString(23190), GetString(23196), GetString(23204) and
                    // GetString(23212) branches build identical predicates. Completed bills need
                    // the closeType status, and other bills need one of three listed statuses.
                    // None of them checks the contract price or the contract employee fields.
                    if (isCompleted)
                    {
                        // A bill matches when its creator is in firstEmployeeID or its
                        // SecondEmployeeID is in secondEmployeeID, which includes the 0 added
                        // above.
                        whereFunc = t => endDate >= t.BillDate &&
                                            beginDate <= t.BillDate &&
                                            t.BillDate >= nonPaymentPossessionPlan &&
                                           GetString(28097).Equals(t.LoanType) &&
                                           closeType.Equals(t.Status) &&
                                           StartupInfo.BusinessTypes.Contains(t.BusinessType) &&
                                           ((String.IsNullOrEmpty(invRef)) ? true : invRef.Equals(t.BillNo)) &&
                                            (invTypes.Count == 0 ? true : invTypes.Contains(t.InvTypeCode)) &&
                                           (firstEmployeeID.Contains(t.CreatedBy) || secondEmployeeID.Contains(t.SecondEmployeeID));
                    }
                    else
                    {
                        // Open bills must have status GetString(10284), GetString(28028) or
                        // GetString(28119); statusType plays no part in this branch.
                        whereFunc = t => endDate >= t.BillDate &&
                                            beginDate <= t.BillDate &&
                                            t.BillDate >= nonPaymentPossessionPlan &&
                                           GetString(28097).Equals(t.LoanType) &&
                                           (GetString(10284).Equals(t.Status) ||
                                            GetString(28028).Equals(t.Status) ||
                                            GetString(28119).Equals(t.Status)) &&
                                            StartupInfo.BusinessTypes.Contains(t.BusinessType) &&
                                            ((String.IsNullOrEmpty(invRef)) ? true : invRef.Equals(t.BillNo)) &&
                                            (invTypes.Count == 0 ? true : invTypes.Contains(t.InvTypeCode)) &&
                                           (firstEmployeeID.Contains(t.CreatedBy) || secondEmployeeID.Contains(t.SecondEmployeeID));
                    }
            }
            else if (type == GetString(23196))
            {
                    // Same completed/open split and conditions as the GetString(23190) branch.
                    if (isCompleted)
                    {
                        // Completed bills must have the closeType status and pass the same
                        // employee rule on CreatedBy or SecondEmployeeID.
                        whereFunc = t => endDate >= t.BillDate &&
                                            beginDate <= t.BillDate &&
                                            t.BillDate >= nonPaymentPossessionPlan &&
                                           GetString(28097).Equals(t.LoanType) &&
                                           closeType.Equals(t.Status) &&
                                           StartupInfo.BusinessTypes.Contains(t.BusinessType) &&
                                           ((String.IsNullOrEmpty(invRef)) ? true : invRef.Equals(t.BillNo)) &&
                                            (invTypes.Count == 0 ? true : invTypes.Contains(t.InvTypeCode)) &&
                                           (firstEmployeeID.Contains(t.CreatedBy) || secondEmployeeID.Contains(t.SecondEmployeeID));
                    }
                    else
                    {
                        // Open bills accept the same three statuses as in the branches above.
                        whereFunc = t => endDate >= t.BillDate &&
                                            beginDate <= t.BillDate &&
                                            t.BillDate >= nonPaymentPossessionPlan &&
                                           GetString(28097).Equals(t.LoanType) &&
                                           (GetString(10284).Equals(t.Status) ||
                                            GetString(28028).Equals(t.Status) ||
                                            GetString(28119).Equals(t.Status)) &&
                                            StartupInfo.BusinessTypes.Contains(t.BusinessType) &&
                                            ((String.IsNullOrEmpty(invRef)) ? true : invRef.Equals(t.BillNo)) &&
                                            (invTypes.Count == 0 ? true : invTypes.Contains(t.InvTypeCode)) &&
                                           (firstEmployeeID.Contains(t.CreatedBy) || secondEmployeeID.Contains(t.SecondEmployeeID));
                    }
            }
            else if (type == GetString(23204))
            {
                    // Same completed/open split and conditions as the GetString(23190) branch.
                    if (isCompleted)
                    {
                        // Completed bills must have the closeType status and pass the employee
                        // rule.
                        whereFunc = t => endDate >= t.BillDate &&
                                            beginDate <= t.BillDate &&
                                            t.BillDate >= nonPaymentPossessionPlan &&
                                           GetString(28097).Equals(t.LoanType) &&
                                           closeType.Equals(t.Status) &&
                                           StartupInfo.BusinessTypes.Contains(t.BusinessType) &&
                                           ((String.IsNullOrEmpty(invRef)) ? true : invRef.Equals(t.BillNo)) &&
                                            (invTypes.Count == 0 ? true : invTypes.Contains(t.InvTypeCode)) &&
                                           (firstEmployeeID.Contains(t.CreatedBy) || secondEmployeeID.Contains(t.SecondEmployeeID));
                    }
                    else
                    {
                        // Open bills accept the same three statuses as in the branches above.
                        whereFunc = t => endDate >= t.BillDate &&
                                            beginDate <= t.BillDate &&
                                            t.BillDate >= nonPaymentPossessionPlan &&
                                           GetString(28097).Equals(t.LoanType) &&
                                           (GetString(10284).Equals(t.Status) ||
                                            GetString(28028).Equals(t.Status) ||
                                            GetString(28119).Equals(t.Status)) &&
                                            StartupInfo.BusinessTypes.Contains(t.BusinessType) &&
                                            ((String.IsNullOrEmpty(invRef)) ? true : invRef.Equals(t.BillNo)) &&
                                            (invTypes.Count == 0 ? true : invTypes.Contains(t.InvTypeCode)) &&
                                           (firstEmployeeID.Contains(t.CreatedBy) || secondEmployeeID.Contains(t.SecondEmployeeID));
                    }
            }
            else if (type == GetString(23212))
            {
                    // Same completed/open split and conditions as the GetString(23190) branch.
                    if (isCompleted)
                    {
                        // Completed bills must have the closeType status and pass the employee
                        // rule.
                        whereFunc = t => endDate >= t.BillDate &&
                                            beginDate <= t.BillDate &&
                                            t.BillDate >= nonPaymentPossessionPlan &&
                                           GetString(28097).Equals(t.LoanType) &&
                                           closeType.Equals(t.Status) &&
                                           StartupInfo.BusinessTypes.Contains(t.BusinessType) &&
                                           ((String.IsNullOrEmpty(invRef)) ? true : invRef.Equals(t.BillNo)) &&
                                            (invTypes.Count == 0 ? true : invTypes.Contains(t.InvTypeCode)) &&
                                           (firstEmployeeID.Contains(t.CreatedBy) || secondEmployeeID.Contains(t.SecondEmployeeID));
                    }
                    else
                    {
                        // Open bills accept the same three statuses as in the branches above.
                        whereFunc = t => endDate >= t.BillDate &&
                                            beginDate <= t.BillDate &&
                                            t.BillDate >= nonPaymentPossessionPlan &&
                                           GetString(28097).Equals(t.LoanType) &&
                                           (GetString(10284).Equals(t.Status) ||
                                            GetString(28028).Equals(t.Status) ||
                                            GetString(28119).Equals(t.Status)) &&
                                            StartupInfo.BusinessTypes.Contains(t.BusinessType) &&
                                            ((String.IsNullOrEmpty(invRef)) ? true : invRef.Equals(t.BillNo)) &&
                                            (invTypes.Count == 0 ? true : invTypes.Contains(t.InvTypeCode)) &&
                                           (firstEmployeeID.Contains(t.CreatedBy) || secondEmployeeID.Contains(t.SecondEmployeeID));
                    }
            }
            #endregion

            // The delegate Where runs in memory, so GetString and the list lookups are evaluated
            // per bill. Bills without a matching goods group or borrower are dropped by the inner
            // joins. UnPaidAmt is LoanAmount minus GiveAmount, so a loan of 1000 with 300 given
            // shows 700, while OriginalAmt and Amt both hold the full 1000. Bank and bail agent
            // names are read through the bill's navigation properties. The second projection drops
            // BorrowerId and GoodsGroupId and fills Borrower from the joined borrower's Name.
            // Results are ordered by the bill's CreatedDate, newest first.
            var list = db.BillHdrs.Where(whereFunc).Join(db.GoodsGroups, p => p.GoodsGroupID, g => g.GoodsGroupID, (p, g) => new LoanListData
                        {
                            InvRef = p.BillNo,
                            InvType = p.InvTypeCode,
                            BorrowerId = p.RegisterNo,
                            UnPaidAmt = p.LoanAmount - p.GiveAmount,
                            OriginalAmt = p.LoanAmount,
                            BillDate = p.BillDate,
                            CollateralId = p.CollateralID,
                            Amt = p.LoanAmount,
                            CreateDate = p.CreatedDate,
                            ReceiveDate = p.CloseToDate,
                            RepayDate = p.CloseFromDate,
                            ContractHDate = p.ContractHDate,
                            ContractDate = p.ContractDate,
                            GoodsGroupId = p.GoodsGroupID,
                            BankName = p.Bank.Name,
                            BankAccNo = p.BankAccNo,
                            Bail = p.BailAgent.Name,
                            GoodsNumber = g.Name,
                            TeleTran = p.TeleTran,
                            OurFinalDate = p.OurFinalDate,
                            BorrowerFinalDate = p.BorrowerFinalDate,
                            OurInsStart = p.OurInsStart,
                            OurInsEnd = p.OurInsEnd,
                            BorrowerInsStart = p.BorrowerInsStart,
                            BorrowerInsEnd = p.BorrowerInsEnd,
                            OurFeeAmt = p.OurFeeAmt,
                            BorrowerFeeAmt = p.BorrowerFeeAmt,
                            Intransit = p.CustomerPlanDueDay
                        }).Join(db.Borrowers, l => l.BorrowerId, b => b.RegNo, (l, b) => new LoanListData
                        {
                            InvRef = l.InvRef,
                            InvType = l.InvType,
                            Borrower = b.Name,
                            UnPaidAmt = l.UnPaidAmt,
                            OriginalAmt = l.OriginalAmt,
                            BillDate = l.BillDate,
                            CollateralId = l.CollateralId,
                            Amt = l.Amt,
                            CreateDate = l.CreateDate,
                            ReceiveDate = l.ReceiveDate,
                            RepayDate = l.RepayDate,
                            ContractHDate = l.ContractHDate,
                            ContractDate = l.ContractDate,
                            GoodsNumber = l.GoodsNumber,
                            BankName = l.BankName,
                            BankAccNo = l.BankAccNo,
                            Bail = l.Bail,
                            TeleTran = l.TeleTran,
                            OurFinalDate = l.OurFinalDate,
                            BorrowerFinalDate = l.BorrowerFinalDate,
                            OurInsStart = l.OurInsStart,
                            OurInsEnd = l.OurInsEnd,
                            BorrowerInsStart = l.BorrowerInsStart,
                            BorrowerInsEnd = l.BorrowerInsEnd,
                            OurFeeAmt = l.OurFeeAmt,
                            BorrowerFeeAmt = l.BorrowerFeeAmt,
                            Intransit = l.Intransit
                        }).OrderByDescending(o => o.CreateDate).ToList();

           
            // The list is never null; it is empty when no bill matches.
            return list;
        }
        #endregion
    }
}
