/*
 * Builds a one-day cash summary for a given date from the data context. It first loads any stored
 * DailyInfo row for that date. It then totals the day's OtherTransactions by type into income and
 * outcome buckets and sums the profit of bills with the BillHdrStatusIsDead status that finished
 * that day. It derives the closing balance from these totals, counts that day's transactions by
 * type, and takes the opening time from the earliest archived or live user log.
 */
using CloudLine.PosApi.Client;
using Super.Account.Manager.Data;
using Super.Account.Manager.Entity;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Transactions;
using Super.Account.Manager.Entity.Loan;
using Super.Account.Manager.Data.Loan;
using Super.Account.Manager.Data.Enum;
using Amazon.S3.Model;
using Amazon.S3;
using System.IO.Compression;
using System.Web.Script.Serialization;
using System.Runtime.ConstrainedExecution;
using Amazon.Runtime;
using Super.Base.Util;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        public static DailyInfoData GetDailyInfoClose(DateTime dailyDate)
        {
            var info = new DailyInfoData();

            var db = new AxiomDataContext();
            // DailyInfoID is compared with the whole DateTime, so a row is found only when its key
            // equals dailyDate exactly, time part included; the later queries match on year, month
            // and day only.
            List<DailyInfo> _dailyInfo = db.DailyInfos.Where(s => s.DailyInfoID == dailyDate).ToList();
            if (_dailyInfo.Count > 0)
            {
                info.DailyInfo = _dailyInfo[0];
            }

            // Matching year, month and day keeps every transaction of the calendar day whatever
            // its time of day.
            IQueryable<OtherTransaction> _otherInTrans = db.OtherTransactions.Where(s => s.BillDate.Year == dailyDate.Year
                        && s.BillDate.Month == dailyDate.Month && s.BillDate.Day == dailyDate.Day);
            // Each tuple holds one transaction type and that type's summed Amount for the day, so
            // each bucket below adds up whole groups, and a type with no rows contributes zero.
            List<Tuple<string, decimal>> signInDataOthers = _otherInTrans.GroupBy(s => s.Type).Select(s => new Tuple<string, decimal>(s.Key, s.Sum(d => d.Amount))).ToList();


            IQueryable<BillHdr> soldBill = db.BillHdrs.Where(s => s.Status == Common.ConstantCode.BillHdrStatusIsDead && s.FinishDate != null
                                && s.FinishDate.Value.Year == dailyDate.Year
                                && s.FinishDate.Value.Month == dailyDate.Month && s.FinishDate.Value.Day == dailyDate.Day);

            decimal soldProfitAmount = 0;
            // The Count check means Sum runs only when finished bills exist; a day without them
            // leaves the profit at zero.
            if (soldBill != null && soldBill.Count() > 0)
            {
                soldProfitAmount = soldBill.Sum(s => s.SoldProfitAmount); // sold 
            }


            string[] incomeLoanTypes = new string[] { "FinishLoan", "GiveLoanPayment", "L1PAY", "AP" };

            info.InvDate = dailyDate;
            // Each bucket selects its groups by type code and totals their Item2 amounts, so an
            // unmatched bucket is zero.
            info.InLoanAmount = signInDataOthers.Where(s => incomeLoanTypes.Contains(s.Item1)).Sum(s => s.Item2); // loan
            info.InInterestAmount = signInDataOthers.Where(s => s.Item1 == "InterestPayment" || s.Item1 == "L1RATE" || s.Item1 == "PIS").Sum(s => s.Item2); // interest
            info.InLossAmount = signInDataOthers.Where(s => s.Item1 == "LossData" || s.Item1 == "L1LOSS" || s.Item1 == "PZT").Sum(s => s.Item2); // loss
            info.InBillAmount = signInDataOthers.Where(s => s.Item1 == "M" || s.Item1 == "Deposit").Sum(s => s.Item2); // bill
            info.InBillLossAmount = signInDataOthers.Where(s => s.Item1 == "BillMoneyLoss").Sum(s => s.Item2); // bill loss
            info.InSoldAmount = signInDataOthers.Where(s => s.Item1 == "SaleGoods").Sum(s => s.Item2); // sold
            info.InOtherIncome = signInDataOthers.Where(s => s.Item1 == "IncomeOther" || s.Item1 == "L1PREPAY" || s.Item1 == "AFT").Sum(s => s.Item2);  // other income
            info.InPayable = signInDataOthers.Where(s => s.Item1 == CashFlowType.IncreasePayment.ToString()).Sum(s => s.Item2);
            // Any type code that starts with this prefix falls into this bucket, not only one
            // exact code.
            info.InMorePaymentAmount = signInDataOthers.Where(s => s.Item1.StartsWith("多收")).Sum(s => s.Item2);

            // This total is computed next to the income buckets but is added only to TotalOutcome,
            // not to TotalIncome.
            info.OutUsedMorePaymentLoan = signInDataOthers.Where(s => s.Item1 == CashFlowType.UsedMorePaymentLoan.ToString()).Sum(s => s.Item2);

            info.TotalIncome = info.InLoanAmount + info.InInterestAmount + info.InLossAmount +
                            info.InBillAmount + info.InBillLossAmount + info.InSoldAmount +
                            info.InOtherIncome + info.InPayable + info.InMorePaymentAmount;

            // Offset, MoreThanPaymentBill, WarrantyReturn and CutLot amounts count here as
            // outgoing loan money, and the same types are also counted as sales in SoldCount
            // below.
            info.OutLoanAmount = signInDataOthers.Where(s => s.Item1 == "F" || s.Item1 == CashFlowType.TransferAccount.ToString() || s.Item1 == CashFlowType.Offset.ToString() || s.Item1 == CashFlowType.MoreThanPaymentBill.ToString() || s.Item1 == CashFlowType.WarrantyReturn.ToString() || s.Item1 == CashFlowType.CutLot.ToString()).Sum(s => s.Item2); // loan
            info.OutAddedLoanAmount = signInDataOthers.Where(s => s.Item1 == "AddLoanPayment").Sum(s => s.Item2); // added loan
            info.OutOtherOutcome = signInDataOthers.Where(s => s.Item1 == "OutcomeOther").Sum(s => s.Item2); // other outcome
            
            info.OutReceiveable = signInDataOthers.Where(s => s.Item1 == "應收").Sum(s => s.Item2);
            
            info.TotalOutcome = info.OutLoanAmount + info.OutAddedLoanAmount + info.OutOtherOutcome  + info.OutReceiveable + info.OutUsedMorePaymentLoan;
            // With no stored DailyInfo for the date, the day opens from a zero balance.
            info.BeginBalance = info.DailyInfo == null ? 0 : info.DailyInfo.BeginBalance;

            // Example: a begin balance of 1000, income of 300 and outcome of 200 give an end
            // balance of 1000 - 200 + 300 = 1100.
            info.EndBalance = info.BeginBalance - info.TotalOutcome + info.TotalIncome;

            // This repeats the same day filter but loads the rows into memory, because the counts
            // below count transactions per type rather than summing amounts.
            List<OtherTransaction> loanTrans = db.OtherTransactions.Where(s => s.BillDate.Year == dailyDate.Year
                        && s.BillDate.Month == dailyDate.Month && s.BillDate.Day == dailyDate.Day).ToList();
            info.NewLoanCount = loanTrans.Count(s => s.Type == "F");
            // The extension count is not derived from transactions; it comes only from the stored
            // DailyInfo row and is zero without one.
            info.ExtendLoanCount = info.DailyInfo == null ? 0 : info.DailyInfo.ExtendLoanCount;
            
            info.ContactLoanCount = loanTrans.Count(s => s.Type == CashFlowType.SelfReserve.ToString() || s.Type == CashFlowType.TransferAccount.ToString());
            info.CloseLoanCount = loanTrans.Count(s => s.Type == "FinishLoan");
            info.SoldCount = loanTrans.Count(s => s.Type == "SaleGoods" || s.Type == CashFlowType.UsedMorePaymentLoan.ToString() 
                                            || s.Type == CashFlowType.Offset.ToString() || s.Type == CashFlowType.MoreThanPaymentBill.ToString()
                                            || s.Type == CashFlowType.WarrantyReturn.ToString() || s.Type == CashFlowType.CutLot.ToString());
            info.ProfitAmount = soldProfitAmount;


            // Sorting by LogDateTime makes the first row the earliest log of the day, which is
            // taken as the opening time.
            IQueryable<ArchiveUserLog> archTime = db.ArchiveUserLogs
                                .Where(s => s.LogDate.Year == dailyDate.Year
                                && s.LogDate.Month == dailyDate.Month && s.LogDate.Day == dailyDate.Day);
            
            List<ArchiveUserLog> archDatas = archTime.OrderBy(s => s.LogDateTime).ToList();
            if (archDatas != null && archDatas.Count > 0)
            {
                info.OpenDate = archDatas[0].LogDateTime;
                info.OpenDateServer = archDatas[0].TimeServer;
            }
            else
            {
                // The live user logs are read only when the archive has no log for the day; if
                // neither has one, OpenDate and OpenDateServer keep their default values.
                IQueryable<UserLog> logDatas = db.UserLogs
                                .Where(s => s.LogDate.Year == dailyDate.Year
                                && s.LogDate.Month == dailyDate.Month && s.LogDate.Day == dailyDate.Day);
                List<UserLog> logData = logDatas.OrderBy(s => s.LogDateTime).ToList();

                if (logData != null && logData.Count > 0)
                {
                    info.OpenDate = logData[0].LogDateTime;
                    info.OpenDateServer = logData[0].TimeServer;
                }
            }
            return info;
        }
    }
}
