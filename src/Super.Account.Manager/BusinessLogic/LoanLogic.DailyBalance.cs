/*
 * Keeps one DailyInfo row per calendar day that carries the day's cash and loan totals and its
 * alert counters. SetLoanDailyBalance finds or creates the day's row, checks that the day is open
 * and the previous day is closed, then moves cash and totals according to the transaction type.
 * SetLoanDailyAlert uses the same find-or-create step but skips every closing check and only
 * changes counters. Each call opens its own AxiomDataContext and saves everything with a single
 * SubmitChanges, so each call commits on its own.
 */
using System;
using System.Linq;
using Super.Account.Manager.Common;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {

        /// <summary>
        /// The type string picks the totals to change, and amount is applied exactly as given, with
        /// no sign check. noCheck only skips the "day already closed" check on an existing row; the
        /// previous-day checks still run.
        /// </summary>
        public static void SetLoanDailyBalance(string type, DateTime invDate, decimal amount, bool noCheck = false)
        {
            // Dropping the time puts a 09:00 posting and a 14:30 posting on the same day's row.
            DateTime date = invDate.Date;
            AxiomDataContext context = new AxiomDataContext();

            // Matching on year, month and day finds a stored ID even if it has a time part; only
            // the first match is used.
            var currDaily = context.DailyInfos.Where(w => w.DailyInfoID.Year == date.Year && w.DailyInfoID.Month == date.Month && w.DailyInfoID.Day == date.Day).ToList();

            DailyInfo obj = new DailyInfo();
            DateTime time = DateTime.Now;
            var toInsert = false;

            if (currDaily.Count == 0)
            {
                // A new row takes its opening cash from the previous day's closing CashAmount: if
                // yesterday ended at 5,000, today starts at 5,000 before this transaction is
                // applied.
                var beforeDay = date.AddDays(-1);
                var dailyBefore = context.DailyInfos.Where(p => p.DailyInfoID == beforeDay).OrderByDescending(p => p.DailyInfoID).ToList();

                obj.DailyInfoID = new DateTime(date.Year, date.Month, date.Day);
                toInsert = true;

                if (dailyBefore != null && dailyBefore.Count > 0)
                {
                    // Unless Configuration.IsNotClose turns off closing, yesterday must be flagged
                    // 'Y' before today can open; otherwise the exception shows yesterday's date.
                    if (!Configuration.IsNotClose && dailyBefore[0].IsCloseDay != 'Y')
                    {
                        throw new Exception(string.Format("วันที่ {0} ยังไม่ปิด", dailyBefore[0].DailyInfoID.ToString("dd/MM/yyyy")));
                    }
                    obj.CashAmount += dailyBefore[0].CashAmount;
                }
                else
                {
                    // With no row for yesterday, having no earlier rows at all marks this as the
                    // first day, so cash starts at zero. If older rows exist there is a gap, which
                    // throws unless closing is off; in that case cash stays at whatever the new
                    // DailyInfo holds.
                    if (context.DailyInfos.Count(p => p.DailyInfoID < beforeDay) == 0)
                    {
                        obj.CashAmount = 0;
                    }
                    else if (!Configuration.IsNotClose)
                    {
                        throw new Exception(string.Format("วันที่ {0} ยังไม่ปิด", beforeDay.ToString("dd/MM/yyyy")));
                    }
                }

                obj.CreatedBy = StartupInfo.CurrentUser.UserID;
                obj.CreatedDate = time;
            }
            else
            {
                // An existing row already holds the carried-over cash, so nothing is carried again
                // here.
                obj = currDaily[0];

                // A closed day takes no more postings unless the caller passes noCheck.
                if (!noCheck && obj.IsCloseDay == 'Y')
                {
                    throw new Exception(string.Format("วันที่ {0} ปิดแล้ว", obj.DailyInfoID.ToString("dd/MM/yyyy")));
                }

                // The previous-day checks run again for existing rows, so a row created while
                // closing was off, or created by SetLoanDailyAlert, is still blocked once closing
                // is enforced.
                var beforeDay = date.AddDays(-1);
                var dailyBefore = context.DailyInfos.Where(p => p.DailyInfoID == beforeDay).OrderByDescending(p => p.DailyInfoID).ToList();
                if (dailyBefore != null && dailyBefore.Count > 0)
                {
                    if (!Configuration.IsNotClose && dailyBefore[0].IsCloseDay != 'Y')
                    {
                        throw new Exception(string.Format("วันที่ {0} ยังไม่ปิด", dailyBefore[0].DailyInfoID.ToString("dd/MM/yyyy")));
                    }
                }
                else
                {
                    if (context.DailyInfos.Count(p => p.DailyInfoID < beforeDay) > 0 && !Configuration.IsNotClose)
                    {
                        throw new Exception(string.Format("วันที่ {0} ยังไม่ปิด", beforeDay.ToString("dd/MM/yyyy")));
                    }
                }
            }

            // Both paths set the modified stamps, and they are saved even if no case below
            // matches.
            obj.ModifiedBy = StartupInfo.CurrentUser.UserID;
            obj.ModifiedDate = time;

            // An unmatched type changes no amounts, but a new row is still inserted and the stamps
            // are still saved.
            switch (type)
            {
                case "CreateLoan":
                case "F":
                    // A payout cannot exceed the cash on hand: with 1,000 cash, an amount of 1,500
                    // throws, and an amount of 1,000 leaves 0.
                    if (obj.CashAmount < amount)
                    {
                        throw new Exception(string.Format("ยอดเงินสดคงเหลือ {0}  ไม่พอให้กู้ในวันที่ {1:dd/MM/yyyy} วันที่ทำรายการ {2:dd/MM/yyyy}",
                        Super.Base.Util.Tools.NumberToStringFormat(obj.CashAmount, 2, true), obj.DailyInfoID, date));
                    }
                    obj.CashAmount -= amount;
                    obj.GiveLoanAmount += amount;
                    obj.CreateLoanCount += 1;
                    break;
                // Repayments raise cash, loan income and the paid total, and increase the paid
                // count by one.
                case "PaidLoan":
                case "FinishLoan":
                case "L1PAY":
                case "AP":
                    obj.CashAmount += amount;
                    obj.LoanIncomeAmount += amount;
                    obj.PaidLoanAmount += amount;
                    obj.PaidLoanCount += 1;
                    break;
                // Extensions add to PaidLoanAmount like repayments, but they increase
                // ExtendLoanCount instead of PaidLoanCount.
                case "ExtendLoan":
                case "GiveLoanPayment":
                    obj.CashAmount += amount;
                    obj.LoanIncomeAmount += amount;
                    obj.PaidLoanAmount += amount;
                    obj.ExtendLoanCount += 1;
                    break;
                // Unlike CreateLoan, there is no cash check here, so CashAmount can drop below
                // zero. Both the added-loan count and the extend count go up.
                case "AddLoan":
                case "AddLoanPayment":
                    obj.CashAmount -= amount;
                    obj.AddLoanAmount += amount;
                    obj.AddedLoanCount += 1;
                    obj.ExtendLoanCount += 1;
                    break;
                case "IncomeOther":
                case "InterestPayment":
                case "LossData":
                case "M":
                case "Deposit":
                case "BillMoneyLoss":
                case "多收":
                case "L1RATE":
                case "L1LOSS":
                case "PIS":
                case "PZT":
                case "L1PREPAY":
                case "AFT":
                    obj.CashAmount += amount;
                    obj.OtherIncomeAmount += amount;
                    break;
                case "N1XE0z8UAp3wIRpwBt4c":
                    obj.CashAmount += amount;
                    obj.OtherIncomeAmount += amount;
                    break;
                case "OutcomeOther":
                case "應收":
                    obj.CashAmount -= amount;
                    obj.OtherOutcomeAmount += amount;
                    break;
                case "SaleGoods":
                    obj.CashAmount += amount;
                    obj.GoodsIncomeAmount += amount;
                    obj.GoodSaleCount += 1;
                    break;
                // These cancel cases use the signs shown: most of them raise cash;
                // CancelOutcomeOther lowers cash like OutcomeOther; CancelSaleGoods lowers
                // OtherOutcomeAmount.
                case "CancelIncomeOther":
                    obj.CashAmount += amount;
                    obj.OtherIncomeAmount += amount;
                    break;
                case "CancelLoan":
                    obj.CashAmount += amount;
                    obj.LoanIncomeAmount += amount;
                    obj.PaidLoanAmount += amount;
                    break;
                case "CancelPaidLoan":
                    obj.CashAmount += amount;
                    obj.LoanIncomeAmount += amount;
                    obj.PaidLoanAmount += amount;
                    break;
                case "CancelOutcomeOther":
                    obj.CashAmount -= amount;
                    obj.OtherOutcomeAmount += amount;
                    break;
                case "CancelSaleGoods":
                    obj.CashAmount += amount;
                    obj.OtherOutcomeAmount -= amount;
                    break;
                case "Eop1Xn9kTcXkLQYDJLtJ":
                    obj.CashAmount += amount;
                    obj.OtherIncomeAmount += amount;
                    break;
                case "b3QOkHtXffcdGw5k7Lth":
                    obj.CashAmount -= amount;
                    obj.OtherOutcomeAmount += amount;
                    break;
                case "g46NjwOwqpVneKPXogSV":
                    obj.CashAmount += amount;
                    obj.OtherIncomeAmount += amount;
                    break;
            }

            // Only a new row needs InsertOnSubmit. The context already tracks an existing row from
            // the query, so SubmitChanges saves its edits.
            if (toInsert)
            {
                context.DailyInfos.InsertOnSubmit(obj);
            }
            context.SubmitChanges();
        }

        /// <summary>
        /// Adjusts only the day's alert counters. It does not truncate invDate, but the day match
        /// and the new ID use only year, month and day. It makes no closing checks and carries no
        /// cash over, so a row it creates starts with the default cash, and a later
        /// SetLoanDailyBalance for that day treats the row as existing and does not carry
        /// yesterday's cash into it.
        /// </summary>
        public static void SetLoanDailyAlert(string type, DateTime invDate)
        {
            DateTime date = invDate;
            AxiomDataContext context = new AxiomDataContext();

            var currDaily = context.DailyInfos.Where(w => w.DailyInfoID.Year == date.Year && w.DailyInfoID.Month == date.Month && w.DailyInfoID.Day == date.Day).ToList();

            DailyInfo obj = new DailyInfo();
            DateTime time = DateTime.Now;
            var toInsert = false;

            if (currDaily.Count == 0)
            {
                obj.DailyInfoID = new DateTime(date.Year, date.Month, date.Day);
                toInsert = true;
                obj.CreatedBy = StartupInfo.CurrentUser.UserID;
                obj.CreatedDate = time;
            }
            else
            {
                obj = currDaily[0];
            }

            obj.ModifiedBy = StartupInfo.CurrentUser.UserID;
            obj.ModifiedDate = time;

            // Each case moves its counters by exactly one; decrements have no floor, so a counter
            // can go below zero. An unmatched type only updates the modified stamps.
            switch (type)
            {
                case "CreateLoan":
                    obj.WarningLoanCount += 1;
                    obj.MustPaidLoanCount += 1;
                    break;
                case "CancelLoan":
                    obj.MustPaidLoanCount -= 1;
                    break;
                case "RollOverLoan":
                    obj.MustPaidLoanCountPayment += 1;
                    break;
                case "CancelRollOverLoan":
                    obj.MustPaidLoanCountPayment -= 1;
                    break;
                case "fLjXNLP8FUstZUop3DCd":
                    obj.MustPaidLoanCount -= 1;
                    break;
                case "ExtendLoan":
                    obj.MustPaidLoanCount += 1;
                    break;
                case "W6dk7lxATT3x3Uj1BATA":
                    obj.ExtendLoanCount -= 1;
                    break;
                case "AddLoan":
                    obj.ExtendLoanCount -= 1;
                    obj.AddedLoanCount -= 1;
                    break;
                case "PaidLoan":
                    obj.PaidLoanCount -= 1;
                    break;
                case "SaleGoods":
                    obj.GoodSaleCount -= 1;
                    break;
                case "v0f0YFXufM5QhBYbWpxN":
                    obj.MustPaidLoanCountPayment += 1;
                    break;
                case "kvjyov6SzLjb0rsZOUtQ":
                    obj.DeadLoanCount -= 1;
                    break;
                case "x3VWfkwYH7DQvUhTUqe2":
                    obj.DeadLoanCount += 1;
                    break;
            }

            // As in SetLoanDailyBalance, only a newly built row is inserted before the single
            // save.
            if (toInsert)
            {
                context.DailyInfos.InsertOnSubmit(obj);
            }
            context.SubmitChanges();
        }
    }
}
