/*
 * Records loan side transactions and reads them back, and builds the payment view for one bill
 * header. SetTransaction inserts or updates an OtherTransaction and keeps the loan daily balance
 * in step through SetLoanDailyBalance. The list queries build an in-memory predicate from the type
 * and the day range. GetGraphicLoanDtl merges recorded payments with the unpaid schedule of the
 * newest contract, works out late fees against billDate, and marks which rows are selected. Each
 * method opens its own data context, so entities never cross calls.
 */
using Super.Account.Manager.Common;
using Super.Account.Manager.Data.Loan;
using Super.Account.Manager.Entity.Loan;
using Super.Account.Manager.Entity.Loan.Auto;
using Super.Base.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using Tools = Super.Base.Util.Tools;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        #region SetData
        /// <summary>
        /// noCheck is only forwarded to SetLoanDailyBalance. A TransactionID of 0 means insert; any
        /// other value updates the stored row with that ID.
        /// </summary>
        public static void SetTransaction(OtherTransaction transaction, bool noCheck = false)
        {
            var axdb = new AxiomDataContext();
            var now = DateTime.Now;

            if(transaction.TransactionID== 0)
            {
                // This runs before the insert, for every new transaction.
                SystemLogic.SetInvoiceNumberLoan("02");

                transaction.CreatedBy = StartupInfo.CurrentUser.UserID;
                transaction.CreatedDate = now;
                transaction.ModifiedBy = StartupInfo.CurrentUser.UserID;
                transaction.ModifiedDate = now;
                // Only amounts of zero or more, or the value -1, are queued for insert, and -1 is
                // stored as 0. Any other negative amount still reaches SetLoanDailyBalance below,
                // but no row is written for it.
                if (transaction.Amount >= 0 || transaction.Amount == -1)
                {
                    if (transaction.Amount == -1)
                    {
                        transaction.Amount = 0;
                    }
                    axdb.OtherTransactions.InsertOnSubmit(transaction);
                }

                // Any type beginning with "多收" is posted to the balance as exactly "多收". Every
                // other type is passed through unchanged.
                if (transaction.Type.StartsWith("多收"))
                {
                    //多收
                    SetLoanDailyBalance("多收", transaction.BillDate, transaction.Amount, noCheck);
                }
                else
                {
                    //應收 避免多收
                    SetLoanDailyBalance(transaction.Type, transaction.BillDate, transaction.Amount, noCheck);
                }

 



            }
            else
            {
                // First throws InvalidOperationException when no row has this ID.
                var entityTmp = axdb.OtherTransactions.First(column => column.TransactionID == transaction.TransactionID);
                entityTmp.ModifiedBy = StartupInfo.CurrentUser.UserID;
                entityTmp.ModifiedDate = now;

                // This undoes the old row first by posting its amount under the opposite type:
                // "應收" reverses as "多收", and every other type reverses as "應收". The next line then
                // posts the new values, so the balance moves only by the difference.
                SetLoanDailyBalance(entityTmp.Type == "應收" ? "多收" : "應收", entityTmp.BillDate, entityTmp.Amount, noCheck);
                SetLoanDailyBalance(transaction.Type, transaction.BillDate, transaction.Amount, noCheck);

                entityTmp.Type = transaction.Type;
                entityTmp.Amount = transaction.Amount;
                entityTmp.Note = transaction.Note;
            }

            // The insert or the field changes are written only here. If an exception is thrown
            // earlier, nothing from this context is saved.
            axdb.SubmitChanges();
        }
        #endregion

        #region GetData
        public static List<LoanTransactionData> GetLoanTransaction(
           string invRef, List<string> invTypes,
           DateTime beginDate, DateTime endDate, string type, decimal amount)
        {
            var axdb = new AxiomDataContext();
            // The predicate is a Func rather than an expression, so Where binds to
            // Enumerable.Where. The table rows are loaded and filtered in memory.
            Func<OtherTransaction, bool> whereExp = (column) => true;

            if (string.IsNullOrEmpty(invRef))
            {
                // With an empty invRef, the BillNo Contains test below matches every row.
                invRef = string.Empty;
            }

            if (invTypes == null)
            {
                // A null list becomes empty, and an empty list matches no rows in the filters of
                // the listed type cases.
                invTypes = new List<string>();
            }

            beginDate = new DateTime(beginDate.Year, beginDate.Month, beginDate.Day, 0, 0, 0);
            // These widen the range to whole days, from 00:00:00 on beginDate to 23:59:59 on
            // endDate.
            endDate = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59);

            switch (type)
            {
                // An empty type filters only by invTypes and date. The three named types also
                // require that prefix on Type.
                case "":
                    whereExp = (column) =>
                        invTypes.Contains(column.Type) &&
                        column.BillDate >= beginDate && column.BillDate <= endDate;
                    break;
                case "調整":
                    whereExp = (column) =>
                        invTypes.Contains(column.Type) &&
                        column.BillDate >= beginDate && column.BillDate <= endDate &&
                        column.Type.StartsWith("調整");
                    break;
                case "應收":
                    whereExp = (column) =>
                        invTypes.Contains(column.Type) &&
                        column.BillDate >= beginDate && column.BillDate <= endDate &&
                        column.Type.StartsWith("應收");
                    break;
                case "多收":
                    whereExp = (column) =>
                        invTypes.Contains(column.Type) &&
                        column.BillDate >= beginDate && column.BillDate <= endDate &&
                        column.Type.StartsWith("多收");
                    break;
                // Any other type value keeps the always-true predicate, so invTypes and the dates
                // are not applied at all.
                default:
                    break;
            }


            var trans = axdb.OtherTransactions
                            .Where(whereExp)
                            .Where(column => column.BillNo.ToString().Contains(invRef))
                            .Select((column) => new LoanTransactionData()
                            {
                                TransactionID = column.TransactionID,
                                Type = column.Type,
                                Amount = column.Amount,
                                BillNo = column.BillNo,
                                BillDate = column.BillDate,
                                Note = column.Note,
                                CreatedBy = column.CreatedBy
                            })
                            .OrderByDescending((column) => column.BillDate)
                            .ToList();


            return trans;
        }

        public static List<OtherTransactionData> GetRcvList(
           List<string> invTypes,
           DateTime beginDate, DateTime endDate, List<int> employees)
        {
            var axdb = new AxiomDataContext();
            Func<OtherTransaction, bool> whereExp = (column) => true;

            if (invTypes == null)
            {
                invTypes = new List<string>();
            }

            beginDate = new DateTime(beginDate.Year, beginDate.Month, beginDate.Day, 0, 0, 0);
            endDate = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59);

            // A null employees list means rows from every creator. Otherwise CreatedBy must be in
            // the list.
            whereExp = (column) =>
            invTypes.Contains(column.Type) &&
            column.BillDate >= beginDate && column.BillDate <= endDate &&
            (employees == null || employees.Contains(column.CreatedBy));


            var res = axdb.OtherTransactions
                           .Where(whereExp)
                           .Join(axdb.Users,
                                    column1 => column1.CreatedBy,
                                    column2 => column2.UserID,
                                    (column1, column2) => new OtherTransactionData()
                                    {
                                        TransactionID = column1.TransactionID,
                                        Type = column1.Type,
                                        Amount = column1.Amount,
                                        BillNo = column1.BillNo,
                                        BillDate = column1.BillDate,
                                        Note = column1.Note,
                                        CreatedBy = column1.CreatedBy,
                                        CreatorName = column2.Name,
                                    })
                           .OrderByDescending((column) => column.BillDate)
                           .ToList();

            return res;
        }


        public static Borrower GetBorrowerInfo(string regNo)
        {
            try
            {
                var axdb = new AxiomDataContext();
                // First throws InvalidOperationException when no borrower has regNo, and that case
                // returns null. Other exceptions still propagate.
                return axdb.Borrowers.First(column => column.RegNo == regNo);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        public static Person GetBorrowerInfoBase(string regNo)
        {
            try
            {
                var axdb = new BaseDataContext();
                return axdb.Persons.First(column => column.RegNo == regNo);
            }
            catch
            {
                return null;
            }
        }

        public static GraphicPaymentInfo GetGraphicLoanDtl(int billHdrID, string regNo, DateTime billDate)
        {
            var axdb = new AxiomDataContext();
            var result = new GraphicPaymentInfo();

            // First throws when the borrower does not exist.
            var borrower = axdb.Borrowers.First(column => column.RegNo == regNo);


            // The later OrderByDescending sets the primary order, so the newest created contracts
            // come first, and at most four are kept. contracts[0] is the newest one and throws if
            // the bill has none.
            var contracts = axdb.BillContracts
                            .Where(column => column.BillHdrID == billHdrID)
                            .OrderBy(column => column.ContractDate)
                            .OrderByDescending(column => column.CreatedDate).Take(4).ToList();

            var contract = contracts[0];

            int lastContractID = contract.BillContractID;
            var forReturn = new List<GraphicPayment>();
           
            // Only schedules with Status "N" from the newest contract are turned into rows below.
            var orgSchedules = axdb.PaymentSchedules
                        .Where(column => column.BillContractID == lastContractID && "N".Equals(column.Status))
                        .OrderBy(column => column.ScheduleDate)
                        .ToList();

            var paymentList = axdb.GraphicPayments
                              .Where(column => column.BillHdrID == billHdrID)
                              .OrderBy(column => column.MustPaymentDate).ToList();

            if (paymentList.Count > 0)
            {
                var maxPaymentDate = paymentList.Max(column => column.PaymentDate);

                forReturn.AddRange(paymentList);

                //將已結清後，不應顯示
                foreach (var payment in forReturn)
                {
                    payment.Checked = "Y";
                }
        
                forReturn[forReturn.Count - 1].Status = "已結清";
         }

            var billHdr = axdb.BillHdrs.First(column => column.BillHdrID == billHdrID);
            Decimal balanceAmount = billHdr.LoanAmount - billHdr.GiveAmount;

            // status is false when the bill is "已回填" or "已讓件". Then every schedule row stays
            // unchecked and no late fee is computed.
            var status = (!"已回填".Equals(billHdr.Status) && !"已讓件".Equals(billHdr.Status));
            bool isCanPaying = false;

            foreach (var tmp in orgSchedules)
            {
                GraphicPayment gp = new GraphicPayment();
                // Payments made on the schedule's own date are subtracted from its amounts. The
                // last such payment date becomes the date that the overdue day count starts from.
                var tmpPayments = forReturn.Where(column => column.PaymentDate.Date == tmp.ScheduleDate.Date)
                                           .ToList();

                var mustPaymentDate = tmp.ScheduleDate;

                if (tmpPayments != null && tmpPayments.Count > 0)
                {
                    var modifyAmt = Math.Abs(tmpPayments.Sum(column => column.GiveLoanAmount));
                    foreach (var temp in tmpPayments)
                    {
                        // These subtractions change the loaded schedule entities in memory. gp
                        // below copies the reduced amounts.
                        tmp.GiveLoanAmount -= temp.GiveLoanAmount;
                        tmp.RateLoanAmount -= temp.RateLoanAmount;
                        tmp.TotalAmount -= (temp.GiveLoanAmount + temp.RateLoanAmount);
                        mustPaymentDate = temp.PaymentDate;
                    }
                }
                gp.PaymentScheduleID = tmp.PaymentScheduleID;
                gp.BillHdrID = tmp.BillHdrID;
                gp.MustPaymentDate = tmp.ScheduleDate;
                gp.MustLoanDay = tmp.LoanDay;
                gp.MustLoanAmount = tmp.LoanAmount;

                gp.MustGiveLoanAmount = tmp.GiveLoanAmount;
                gp.MustRateLoanAmount = tmp.RateLoanAmount;
                gp.MustTotalAmount = tmp.TotalAmount;

                gp.PersonTotalAmount = tmp.TotalAmount; //如有滯納 = 本期應繳金額

                int diffMustPaymentDate = Tools.DateDiffDay(mustPaymentDate, billDate);

                #region 試算日後.嘗試找滯納金

                if (status == true)
                {
                    //尚未到繳日 || 今天.且無法繳費
                    if (diffMustPaymentDate <= 0 && isCanPaying == false)
                    {
                        gp.Checked = "Y";
                        isCanPaying = true;
                    }
                    else if (diffMustPaymentDate >= 0 && tmp.LoanDay > 0) //已到繳月的
                    {
                        gp.Checked = "Y";
                        isCanPaying = true;

                        var waitDay = billHdr.WaitDay;
                        if (waitDay < diffMustPaymentDate)
                        {
                            // The fee counts only the days past the grace period WaitDay. Example:
                            // TotalAmount 10000, MonthRate 2, LostDayRate 1, LoanDay 30 gives
                            // 10000*3/100/30 = 10 per day. With diff 10 and WaitDay 3, 7 days give
                            // 70 before Tools.AmountIncreaseTotal.
                            var tmpLoseDay = (diffMustPaymentDate - waitDay);
                            var lostDayRate = billHdr.LostDayRate;

                            var perDayAmt = (tmp.TotalAmount * (billHdr.MonthRate + lostDayRate) / 100 / tmp.LoanDay);

                            var lossAmount = Tools.AmountIncreaseTotal(tmpLoseDay * perDayAmt, true);

                            gp.LossDay = tmpLoseDay;
                            gp.LossAmount = lossAmount;
                            gp.PersonTotalAmount = tmp.TotalAmount + lossAmount;
                        }
                    }
                    else
                    {
                        gp.Checked = "N";
                    }
                }
                else
                {
                    gp.Checked = "N";
                }
                #endregion
                forReturn.Add(gp);
            }


            var forReturnList = new List<GraphicPayment>();
            forReturnList.AddRange(forReturn);

            result.BalanceAmount = balanceAmount;
            result.Borrower = borrower;
            result.Contracts = contracts;
            // Recorded payments and new schedule rows are sorted together by PaymentDate.
            var pdata = forReturnList.OrderBy(column => column.PaymentDate).ToList();

            // The first row is always checked, whatever the branches above set. An empty list
            // throws here.
            pdata[0].Checked = "Y";

            result.GraphicPayments = pdata;
            return result;
        }
        #endregion
    }
}
