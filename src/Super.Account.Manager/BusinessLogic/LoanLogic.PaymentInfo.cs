/*
 * Reads and writes the loan history of a bill header through a LINQ to SQL data context.
 * GetLastExtendCount counts the newest history rows back to the last loan, extension or deposit.
 * GetLoanPaymentInfo loads a header with its goods group name and adjusts the amounts and day
 * counts as of a bill date, without saving. SetGraphicLoanPayment applies a list of graphic
 * repayments in one TransactionScope. For each repayment it updates header totals and the schedule
 * status, records other-transactions, and queues history rows under one shared transaction id.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using Super.Base.Util;
using Super.Account.Manager.Common;
using Super.Account.Manager.Data.Loan;
using Tools = Super.Base.Util.Tools;
namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        // 현재부터 제일 가까운 대부 또는 연기 이후에 쌓인 이력의 개수를 반환합니다.
        public static int GetLastExtendCount(int billHdrId)
        {
            // Each call creates its own data context, so nothing is shared with other methods'
            // contexts.
            AxiomDataContext adb = new AxiomDataContext();

            int cnt = 0;
            // Rows are ordered newest first, so the loop below walks backwards in time from the
            // present.
            List<PaymentHistory> list = (from x in adb.PaymentHistories
                                         where x.BillHdrID == billHdrId
                                         orderby x.HistoryDate descending
                                         select x).ToList();
            List<string> exceptList = new List<string> { Constants.LOAN, Constants.LOAN_EXTEND };
            if (list != null && list.Count > 0)
            {
                // For example, newest to oldest rows of types A (amount 0), B (amount 0), then a
                // LOAN row give a count of 2. If the first row is a loan, an extension or a
                // deposit, the count is 0.
                foreach (PaymentHistory item in list)
                {
                    // 대부나 연기의 경우 Count로 계산하지 않고 끝납니다.
                    if (exceptList.Contains(item.HistoryType)) break;

                    // 입금입력일 경우
                    if (item.PaymentAmount > 0) break;

                    cnt++;
                }
            }
            // An empty history also returns 0.
            return cnt;
        }

        /// <summary>
        /// 대부이력을 가지고 옵니다.
        /// </summary>
        /// <param name="paymentAmount">
        /// 대부금액에서 차감할 입금금액입니다.
        /// </param>
        public static List<LoanPaymentInfo> GetLoanPaymentInfo(int billHdrId, DateTime billDate, decimal paymentAmount)
        {

            AxiomDataContext adb = new AxiomDataContext();

            // The inner join drops a header whose GoodsGroupID has no matching goods group, and
            // the result is then empty.
            List<LoanPaymentInfo> info = (from t1 in adb.BillHdrs
                                          join t2 in adb.GoodsGroups on t1.GoodsGroupID equals t2.GoodsGroupID
                                          where t1.BillHdrID == billHdrId
                                          select new LoanPaymentInfo
                                          {
                                              BillHdr = t1,
                                              GoodsGroupName = t2.Name
                                          }).ToList();

            // Anything other than exactly one match is returned unchanged, without the day and
            // amount adjustments.
            if (info.Count == 1)
            {
                // Fields are set on the tracked BillHdr entity. This method never calls
                // SubmitChanges, so the changes stay in memory unless another caller of this
                // context submits them.
                LoanPaymentInfo item = info[0];

                // 기준일보다 전날까지의 대부이력을 합니다. (대부일이면 대부 이력)
                PaymentHistory backHistory = (from x in adb.PaymentHistories
                                              where x.BillHdrID == billHdrId
                                              && (x.HistoryDate < billDate || x.HistoryType == Constants.LOAN)
                                              orderby x.HistoryDate descending
                                              select x).ToList()[0];

                // 정상이자의 대부일인 경우
                PaymentHistory thisHistory = (from x in adb.PaymentHistories
                                              where x.BillHdrID == billHdrId
                                              && x.HistoryDate == billDate
                                              orderby x.HistoryDate descending
                                              select x).ToList()[0];

                // The given deposit and the bill-date row's billed amounts are taken off the
                // header's totals. The result is a view of the loan before that day's entry.
                item.BillHdr.GiveAmount -= paymentAmount;
                item.BillHdr.GiveBillMoney -= thisHistory.BillMoney;
                item.BillHdr.GiveBillMoneyLoss -= thisHistory.BillMoneyLoss;

                item.BillHdr.BeginDate = backHistory.BeginDate; // 대부,연기시작일자
                int loanDaysTotal = Tools.DateDiffDay(backHistory.BeginDate, billDate);
                item.LoanDay = loanDaysTotal;            // 대부일수
                int lossDaysTotal = Tools.DateDiffDay(backHistory.EndDate, billDate);
                // A negative or zero gap to the period end means the loan is not overdue, so no
                // overdue days are counted.
                if (lossDaysTotal <= 0) lossDaysTotal = 0;
                // 정상이자기간 만료일이 지난 경우에 대한 처리.
                else if (!Configuration.RateOverDue)
                {
                    // 특정 DB에서 연체일률이 0인 경우는 대부일수를 줄이지 않습니다.
                    if (Configuration.DatabaseName != "DPJS" || item.BillHdr.LostDayRate != 0)
                    {
                        // Overdue days are removed from the loan days so that they are not charged
                        // twice. Example: begin-to-bill 40 days and end-to-bill 10 days give
                        // LoanDay 30 and LossDay 10. This applies only when RateOverDue is off and
                        // the database-name and LostDayRate exception does not hold.
                        item.LoanDay = loanDaysTotal - lossDaysTotal;         // 대부일수
                    }
                }

                // 대부일수 특별처리
                if (item.BillHdr.CalcType == "L" && item.BillHdr.RateCalcType == "1")
                {
                    // For this combination of calculation types, the day count stored on the
                    // header replaces the computed one. The overdue day count is still set below.
                    item.LoanDay = item.BillHdr.LoanDay;
                }

                // LossDay is the clamped value, so it is never negative.
                item.LossDay = lossDaysTotal;               // 연체일수

            }

            return info;
        }

        // 그래픽 상환 내역을 대부이력과 거래내역에 반영합니다.
        public static void SetGraphicLoanPayment(
            int billHdrId, DateTime beginDate, DateTime endDate, List<GraphicPayment> payments, decimal morePaymentAmount, bool isAddedLoan)
        {

            // Changes made here commit only if scope.Complete is reached. An exception inside the
            // block leaves the scope uncompleted, and its transaction is rolled back.
            using (TransactionScope scope = new TransactionScope())
            {
                DateTime now = DateTime.Now;
                AxiomDataContext adb = new AxiomDataContext();
                List<BillHdr> billHdrs = (from x in adb.BillHdrs
                                          where x.BillHdrID == billHdrId
                                          select x).ToList();
                if (billHdrs.Count > 0)
                {
                    // One transaction id is fetched once and shared by every payment,
                    // other-transaction and history row written in this call.
                    int id = GetNextTranId(adb);    // 트랜젝션 아이디를 가지고 온다.
                    BillHdr hdr = billHdrs[0];
                    // The snapshot is taken from the header as loaded, before the raw UPDATE
                    // statements below. ExecuteCommand does not refresh this in-memory entity.
                    BillHdrHistories bhHist = LoanLogic.GetBillHdrHistoryFromHdr(hdr);


                    // Payments are processed in list order. The order matters for the one-time use
                    // of morePaymentAmount further down.
                    for (int i = 0; i < payments.Count; i++)
                    {

                        GraphicPayment item = payments[i];

                        // 전납분을 체크해 반영합니다.
                        decimal amt = item.MustTotalAmount + item.LossAmount - item.PaidAmount;

                        // Example: MustTotalAmount 100, LossAmount 5 and PaidAmount 105 give amt
                        // 0, which counts as settled. The dates are left alone only when amt is
                        // positive and GiveLoanAmount is negative.
                        if (amt <= 0 || item.GiveLoanAmount >= 0)    // 기간도 함께 갱신하는 경우
                        {
                            // The {n} placeholders are sent by ExecuteCommand as SQL parameters,
                            // not spliced into the text. Amounts are added to the stored values,
                            // so a negative amount lowers them.
                            adb.ExecuteCommand(@"UPDATE KS_BILLHDR 
                                                              SET GiveAmount = GiveAmount + {1},
                                                              RateAmount = RateAmount + {2},
                                                              LostAmount = LostAmount + {3},
                                                              BeginDate = {4},
                                                              EndDate = {5}  
                                                              WHERE BillHdrID = {0}",
                                                       item.BillHdrID, item.GiveLoanAmount, item.RateLoanAmount, item.LossAmount, beginDate, endDate);
                        }
                        else
                        {
                            adb.ExecuteCommand(@"UPDATE KS_BILLHDR 
                                                              SET GiveAmount = GiveAmount + {1},
                                                              RateAmount = RateAmount + {2},
                                                              LostAmount = LostAmount + {3}
                                                              WHERE BillHdrID = {0}",
                                       item.BillHdrID, item.GiveLoanAmount, item.RateLoanAmount, item.LossAmount);
                        }
                        // This pushes any pending tracked changes before the schedule is read and
                        // possibly marked.
                        adb.SubmitChanges();

                        item.TranID = id;
                        item.CreatedBy = StartupInfo.CurrentUser.UserID;
                        item.CreatedDate = now;
                        item.ModifiedBy = StartupInfo.CurrentUser.UserID;
                        item.ModifiedDate = now;

                        List<PaymentSchedule> schedules = (from x in adb.PaymentSchedules
                                                           where x.PaymentScheduleID == item.PaymentScheduleID
                                                           select x).ToList();

                        // A schedule is marked with status "2" only when its payment leaves
                        // nothing owing (amt <= 0).
                        if (schedules != null && schedules.Count > 0 && amt <= 0)
                        {
                            schedules[0].Status = "2";
                            adb.SubmitChanges();
                        }



                        // 상환 트랜젝션을 등록한다.
                        if (item.RateLoanAmount > 0)
                        {
                            // Each of the transaction blocks below runs only for a strictly
                            // positive amount. Each one requests its own invoice number with the
                            // "J3" argument.
                            OtherTransaction otherTran = new OtherTransaction
                            {
                                TranID = id,
                                Type = Constants.LOAN_RETURN_RATE,
                                Amount = item.RateLoanAmount,
                                BillDate = item.PaymentDate,
                                BillNo = SystemLogic.GetInvoiceNumberLoan1("J3")[0],
                                BillHdrID = item.BillHdrID,
                                Note = String.Format("[{0}-{1}]반납일수입_대부일수만큼 수입발생", hdr.BillNo, hdr.RegisterNo)
                            };
                            LoanLogic.SetTransaction(otherTran, false);
                        }

                        // 연체 트랜젝션을 등록한다.
                        if (item.LossAmount > 0)
                        {
                            OtherTransaction otherTran = new OtherTransaction
                            {
                                TranID = id,
                                Type = Constants.LOQN_RETURN_LOSS,
                                Amount = item.LossAmount,
                                BillDate = item.PaymentDate,
                                BillHdrID = item.BillHdrID,
                                BillNo = SystemLogic.GetInvoiceNumberLoan1("J3")[0],
                                Note = String.Format("[{0}-{1}]연체일수입_대부일수만큼 수입발생", hdr.BillNo, hdr.RegisterNo)
                            };
                            LoanLogic.SetTransaction(otherTran, false);
                        }

                        // 대출 트랜젝션을 등록한다.
                        if (item.GiveLoanAmount > 0)
                        {
                            OtherTransaction otherTran = new OtherTransaction
                            {
                                TranID = id,
                                BillHdrID = item.BillHdrID,
                                Type = Constants.LOAN_PAY,
                                Amount = item.GiveLoanAmount,
                                BillDate = item.PaymentDate,
                                BillNo = SystemLogic.GetInvoiceNumberLoan1("J3")[0],
                                Note = String.Format("[{0}-{1}]원금상환_수입금감소", hdr.BillNo, hdr.RegisterNo)
                            };
                            LoanLogic.SetTransaction(otherTran, false);
                        }

                        // 새로운 질권금액 트렌젝션을 등록한다.
                        if (item.MorePaymentAmount > 0)
                        {
                            OtherTransaction otherTran = new OtherTransaction
                            {
                                TranID = id,
                                BillHdrID = item.BillHdrID,
                                Type = Constants.LOAN_PREPAY,
                                Amount = item.MorePaymentAmount,
                                BillDate = item.PaymentDate,
                                BillNo = SystemLogic.GetInvoiceNumberLoan1("J3")[0],
                                Note = String.Format("[{0}-{1}]환출입금_대출금증가", hdr.BillNo, hdr.RegisterNo)
                            };
                            LoanLogic.SetTransaction(otherTran, false);
                        }

                        // 이전질권금액 사용처리 트래젝션에 등록한다.
                        if (morePaymentAmount > 0)
                        {
                            // The item's MorePaymentAmount is overwritten with the negative of the
                            // carried-over amount before the item is inserted. The positive check
                            // on it above has already run.
                            item.MorePaymentAmount = morePaymentAmount * -1;    
                            OtherTransaction otherTran = new OtherTransaction
                            {
                            TranID = id,
                                BillHdrID = item.BillHdrID,
                                Type = Constants.LOAN_PREPAY_USED,
                                Amount = morePaymentAmount,
                                BillDate = item.PaymentDate,
                                BillNo = SystemLogic.GetInvoiceNumberLoan1("J3")[0],
                                Note = String.Format("[{0}-{1}]환출사용_대출", hdr.BillNo, hdr.RegisterNo)
                            };
                            LoanLogic.SetTransaction(otherTran, false);
                            // 이전질권금액은 1회만 사용하므로 0으로 처리합니다.
                            morePaymentAmount = 0;
                        }

                        // 대부 그래픽 상환 정보를 등록한다.
                        adb.GraphicPayments.InsertOnSubmit(item);
                        PaymentHistory ph = new PaymentHistory
                        {
                            BillHdrID = hdr.BillHdrID,
                            CreatedBy = StartupInfo.CurrentUser.UserID,
                            CreatedDate = now,
                            HistoryDate = item.PaymentDate,
                            HistoryType = Constants.LOAN_PAY,
                            PaymentAmount = item.GiveLoanAmount,
                            PaymentInterestAmount = item.RateLoanAmount,
                            PaymentLossAmount = item.LossAmount,
                            BillMoney = 0m,
                            BillMoneyLoss = 0m,
                            BeginDate = beginDate,
                            EndDate = endDate,
                            RePaymentAmount = 0m,
                            TranID = id
                        };
                        adb.PaymentHistories.InsertOnSubmit(ph);
                    }
                    // The pre-update header snapshot is recorded under the shared id as a LOAN_PAY
                    // change.
                    AddBillHistory(adb, bhHist, id, Constants.LOAN_PAY);
                    adb.SubmitChanges();
                }
                // The scope is also completed when no header matched, in which case nothing was
                // written.
                scope.Complete();
            }
        }
    }
}
