/*
 * Edits an already recorded loan payment. Inside one transaction it reloads the loan header and
 * either closes the loan or backs the old payment's amounts out of the header totals and adds the
 * new ones. It then replaces the newest detail row, the ledger entries and the payment history row
 * that share the old payment's TranID. Finally it runs two stored procedures that rebuild the
 * daily principal and borrower summaries, on the same data context so they join the transaction.
 * SetReClose separately sets the closing flags on one daily record.
 */
using Super.Account.Manager.Common;
using Super.Account.Manager.Data;
using Super.Account.Manager.Data.Loan;
using Super.Base.Util;
using System;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Transactions;
using Tools = Super.Base.Util.Tools;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        /// <summary>
        /// 대출 수정
        /// </summary>
        /// <param name="paymentRequest"></param>
        /// <param name="currentPaymentHistory"></param>
        /// <param name="isBillGive"></param>
        public static void SetLoanPaymentEdit(LoanPaymentRequest paymentRequest, PaymentHistory currentPaymentHistory, bool isBillGive = true)
        {
            // Every step, including the stored procedure calls at the end, runs in one ambient
            // transaction, so an exception before Complete rolls all of it back.
            using (TransactionScope scope = new TransactionScope())
            {
                DateTime now = DateTime.Now;
                AxiomDataContext context = new AxiomDataContext();
                // Only the first match is used; when no header matches, nothing is written and the
                // scope still completes.
                List<BillHdr> listBillHdr = context.BillHdrs.Where(h => h.BillHdrID == paymentRequest.BillHdrID).ToList();

                if (listBillHdr.Count > 0)
                {
                    // The edited payment's TranID is reused for the new detail, ledger and history
                    // rows, so a later edit can find and delete them by the same key.
                    int tranId = currentPaymentHistory.TranID;

                    BillHdr currentBillHdr = listBillHdr[0];
                    currentBillHdr.CloseMoney = paymentRequest.CloseMoney; //중도상환원금
                    // These two assignments sit before the branch, so they apply to both the
                    // completed and the extended case.
                    currentBillHdr.ContactStatus = -1; //알림설정 초기화

                    if (paymentRequest.IsCompleted)
                    {
                        //완납이면
                        currentBillHdr.FinishDate = paymentRequest.BillDate;
                        // FinishDay is the day count between the loan date and the new payment
                        // date as returned by Tools.DateDiffDay.
                        currentBillHdr.FinishDay = Tools.DateDiffDay(currentBillHdr.BillDate, paymentRequest.BillDate);

                        // On completion the full loan amount and bill money count as given, while
                        // interest and loss move by the difference between new and old payment;
                        // old interest 100 and new 150 adds 50.
                        currentBillHdr.GiveAmount = currentBillHdr.LoanAmount;
                        currentBillHdr.GiveBillMoney = currentBillHdr.BillMoney;
                        currentBillHdr.InterestAmount += (paymentRequest.InterestAmount - currentPaymentHistory.PaymentInterestAmount);
                        currentBillHdr.LossAmount += (paymentRequest.LossAmount - currentPaymentHistory.PaymentLossAmount);

                        // When the bill money is not handed back, the outstanding BillMoneyLoss is
                        // recorded as given, and a matching BillMoneyLoss ledger entry is written
                        // further down.
                        currentBillHdr.GiveBillMoneyLoss = isBillGive ? 0 : currentBillHdr.BillMoneyLoss;

                        currentBillHdr.Status = "Ended";
                    }
                    else
                    {
                        //연장
                        currentBillHdr.GiveAmount += paymentRequest.GiveAmount;
                        // The old payment is subtracted and the new one added so the total
                        // reflects the edit rather than counting both; given 500, old payment 100
                        // and new 120 gives 520.
                        currentBillHdr.GiveAmount -= currentPaymentHistory.PaymentAmount;

                        currentBillHdr.InterestAmount -= currentPaymentHistory.PaymentInterestAmount;
                        currentBillHdr.LossAmount -= currentPaymentHistory.PaymentLossAmount;
                        currentBillHdr.GiveBillMoney -= currentPaymentHistory.BillMoney;

                        currentBillHdr.GiveBillMoneyLoss -= currentPaymentHistory.BillMoneyLoss;

                        currentBillHdr.GiveBillMoney += paymentRequest.GiveBillMoney;

                        currentBillHdr.InterestAmount += paymentRequest.InterestAmount;
                        currentBillHdr.LossAmount += paymentRequest.LossAmount;

                        //만기일은 처리대출일 + 연장일수
                        currentBillHdr.BeginDate = paymentRequest.BillDate.AddDays(paymentRequest.AddDay);
                        currentBillHdr.LastExtendDay = paymentRequest.ExtendDay;
                        // ExtendCount is incremented on each edit that takes the extension path.
                        currentBillHdr.ExtendCount++;

                        currentBillHdr.Status = "NotEnded";

                        DateTime EndDate = currentBillHdr.EndDate;
                        DateTime paymentDate = paymentRequest.BillDate;
                        // Dates are packed as year*10000+month*100+day, so any time part is
                        // ignored and comparing the integers compares calendar days.
                        int iEndDate = EndDate.Year * 10000 + EndDate.Month * 100 + EndDate.Day;
                        int iPaymentDate = paymentDate.Year * 10000 + paymentDate.Month * 100 + paymentDate.Day;

                        // When the stored maturity lies before the payment day, the payment day
                        // becomes the base, so the extended maturity is not earlier than the
                        // payment.
                        if (iEndDate < iPaymentDate)
                        {
                            EndDate = paymentRequest.BillDate;
                        }

                        //(수정요청 CS20240021946)
                        //1. 기존만기일(소급수정 전) 만기일의 날짜일
                        //2. 기존만기일(소급수정 전) 만기일의 날짜를 참조해서 만기일을 반영해줌. (연장일수는 항상 +) 
                        //3. PRINHISTORY(이력)에 표시에 되는 만기일인 NEXTENDDATE는 변경이 없음.
                        if (currentBillHdr.RateCalcType == "월별")
                        {
                            // For "월별" the extension counts from that base maturity; otherwise it
                            // counts from the new BeginDate, which is payment date plus AddDay, so
                            // AddDay 0 and ExtendDay 30 gives a maturity 30 days after the
                            // payment.
                            currentBillHdr.EndDate = EndDate.AddDays(paymentRequest.ExtendDay);
                        }
                        else
                        {
                            currentBillHdr.EndDate = currentBillHdr.BeginDate.Value.AddDays(paymentRequest.ExtendDay);
                        }

                    }
                    // StartupInfo.CurrentUser is dereferenced here and for every row created
                    // below, so a user must be signed in.
                    currentBillHdr.ModifiedBy = StartupInfo.CurrentUser.UserID;
                    currentBillHdr.ModifiedDate = now;

                    //전전 대출상세
                    int beforeBillDtlId = context.BillDtls.Where(h => h.BillHdrID == currentBillHdr.BillHdrID).Max(h => h.BillDtlID);
                    // The detail with the highest BillDtlID for this header is treated as the row
                    // of the payment being edited; it is deleted and replaced by the new row built
                    // from the request.
                    var beforeBillDtl = context.BillDtls.First(h => h.BillDtlID == beforeBillDtlId);
                    //전전 대출상세 삭제
                    context.BillDtls.DeleteOnSubmit(beforeBillDtl);
                    //전 대출 상세 생성
                    BillDtl billDtl = new BillDtl()
                    {
                        BillHdrID = currentBillHdr.BillHdrID,
                        PaymentDate = paymentRequest.BillDate,
                        ExtendDay = paymentRequest.ExtendDay,
                        GiveAmount = paymentRequest.GiveAmount,
                        InterestAmount = paymentRequest.InterestAmount,
                        InterestDay = paymentRequest.InterestDay,
                        LossAmount = paymentRequest.LossAmount,
                        LossDay = paymentRequest.LossDay,
                        CreatedBy = StartupInfo.CurrentUser.UserID,
                        CreatedDate = now,
                        ModifiedBy = StartupInfo.CurrentUser.UserID,
                        ModifiedDate = now,
                        DecreaseLossDay = paymentRequest.OldLossDay - paymentRequest.LossDay,
                        DecreaseLossNote = "",
                        TranID = tranId,
                    };
                    // DecreaseLossDay is the old loss day count minus the new one; 10 and 7 gives
                    // 3.
                    context.BillDtls.InsertOnSubmit(billDtl);

                    // This first submit persists the header changes and the detail swap before the
                    // borrower lookup and the ledger rebuild.
                    context.SubmitChanges();

                    // First throws when no borrower has the header's RegisterNo, which aborts the
                    // whole transaction.
                    var borrowerName = context.Borrowers.First(h => h.RegNo == currentBillHdr.RegisterNo).Name;
                    //이전 다른 거래(중도상환 등등) 삭제
                    var preTransaction = context.OtherTransactions.Where(h =>
                        h.BillHdrID == paymentRequest.BillHdrID &&
                        h.TranID == tranId
                    );

                    // Ledger entries of the old payment are matched by header and TranID; the
                    // delete is only sent to the database at the second SubmitChanges.
                    context.OtherTransactions.DeleteAllOnSubmit(preTransaction);

                    //다른 거래 일괄 생성 (대출원금 + 이자 + 비용 + 현금)
                    OtherTransaction principal = new OtherTransaction()
                    {
                        BillHdrID = paymentRequest.BillHdrID,
                        TranID = tranId,
                        Type = paymentRequest.IsCompleted ? "FinishLoan" : "GiveLoanPayment",
                        Amount = paymentRequest.GiveAmount,
                        BillDate = paymentRequest.BillDate,
                        BillNo = SystemLogic.GetInvoiceNumberLoan1("LoanAcct")[0],
                        Note = string.Format("증서번호 : {0}, 등록번호 : {1}, {2} 님", listBillHdr[0].BillNo, listBillHdr[0].RegisterNo, borrowerName),
                    };

                    if (paymentRequest.IsCompleted)
                    {
                        // On completion the principal entry is reduced by CloseMoney set above;
                        // GiveAmount 1000 and CloseMoney 200 records 800.
                        principal.Amount = principal.Amount - currentBillHdr.CloseMoney;
                    }

                    // The principal entry is always written; each entry draws its own invoice
                    // number from GetInvoiceNumberLoan1 before being passed to SetTransaction.
                    SetTransaction(principal, true);

                    // Interest, loss and cash entries are only written when their request amount
                    // is above zero.
                    if (paymentRequest.InterestAmount > 0)
                    {
                        var interest = new OtherTransaction()
                        {
                            BillHdrID = paymentRequest.BillHdrID,
                            TranID = tranId,
                            Type = "InterestPayment",
                            Amount = paymentRequest.InterestAmount,
                            BillDate = paymentRequest.BillDate,
                            BillNo = SystemLogic.GetInvoiceNumberLoan1("LoanAcct")[0],
                            Note = string.Format("증서번호 : {0}, 등록번호 : {1}, {2} 님 대출이자", listBillHdr[0].BillNo, listBillHdr[0].RegisterNo, borrowerName),
                        };

                        SetTransaction(interest, true);
                    }

                    // Same rule as interest: a zero or negative loss amount writes no loss entry.
                    if (paymentRequest.LossAmount > 0)
                    {
                        var loss = new OtherTransaction()
                        {
                            BillHdrID = paymentRequest.BillHdrID,
                            TranID = tranId,
                            Type = "LossData",
                            Amount = paymentRequest.LossAmount,
                            BillDate = paymentRequest.BillDate,
                            BillNo = SystemLogic.GetInvoiceNumberLoan1("LoanAcct")[0],
                            Note = string.Format("증서번호 : {0}, 등록번호 : {1}, {2} 님 대출비용", listBillHdr[0].BillNo, listBillHdr[0].RegisterNo, borrowerName),
                        };

                        SetTransaction(loss, true);
                    }

                    // The cash entry uses the GiveBillMoney of the request, the same value stored
                    // as BillMoney in the new history row.
                    if (paymentRequest.GiveBillMoney > 0)
                    {
                        var giveBillMoney = new OtherTransaction()
                        {
                            BillHdrID = paymentRequest.BillHdrID,
                            TranID = tranId,
                            Type = "Deposit",
                            Amount = paymentRequest.GiveBillMoney,
                            BillDate = paymentRequest.BillDate,
                            BillNo = SystemLogic.GetInvoiceNumberLoan1("LoanAcct")[0],
                            Note = string.Format("증서번호 : {0} 대출지급현금", listBillHdr[0].BillNo),
                        };

                        SetTransaction(giveBillMoney, true);
                    }

                    // This entry appears only on completion without the bill being given, the same
                    // condition that sets GiveBillMoneyLoss and the history BillMoneyLoss.
                    if (paymentRequest.IsCompleted && !isBillGive)
                    {
                        var giveBillMoney = new OtherTransaction()
                        {
                            BillHdrID = paymentRequest.BillHdrID,
                            TranID = tranId,
                            Type = "BillMoneyLoss",
                            Amount = currentBillHdr.BillMoneyLoss,
                            BillDate = paymentRequest.BillDate,
                            BillNo = SystemLogic.GetInvoiceNumberLoan1("LoanAcct")[0],
                            Note = string.Format("증서번호 : {0} 지연대금", listBillHdr[0].BillNo),
                        };

                        SetTransaction(giveBillMoney, true);
                    }

                    //이력
                    var deletePaymentHistory = context.PaymentHistories.Where(h => h.PaymentHistoryID == currentPaymentHistory.PaymentHistoryID);
                    // The old history row is removed by its ID and replaced below by a new row
                    // with the same TranID.
                    context.PaymentHistories.DeleteAllOnSubmit(deletePaymentHistory);

                    // BeginDate and EndDate are copied from the header after the update; on
                    // completion the branch above leaves them unchanged, so the header's existing
                    // values are stored.
                    PaymentHistory paymentHistory = new PaymentHistory()
                    {
                        BillHdrID = currentBillHdr.BillHdrID,
                        TranID = tranId,
                        CreatedBy = StartupInfo.CurrentUser.UserID,
                        CreatedDate = now,
                        HistoryDate = paymentRequest.BillDate,
                        HistoryType = paymentRequest.IsCompleted ? "FinishLoan" : "GiveLoanPayment",
                        PaymentAmount = paymentRequest.GiveAmount,
                        PaymentInterestAmount = paymentRequest.InterestAmount,
                        PaymentLossAmount = paymentRequest.LossAmount,
                        BillMoney = paymentRequest.GiveBillMoney,
                        BillMoneyLoss = paymentRequest.IsCompleted && !isBillGive ? currentBillHdr.BillMoneyLoss : 0,
                        //입력항목이 아님
                        //1. 입력 : 기존의 계산법(시작일자/연장일수)을 유지, 이력 시작과 연장에 표시
                        //2. 계산 : 이력종료일자는 계산, (기존만기일 ~ 연장일수)
                        //3. 최종 수정 대출만기일: 이력종료일자, 이력시작일자 ,연장일 ( 만기일이 아인 시작일자와 연장일수를 계산)
                        BeginDate = currentBillHdr.BeginDate.Value,
                        EndDate = currentBillHdr.EndDate,
                    };

                    // MustInterestAmount is only computed for extensions; a completed payment
                    // leaves it unset.
                    if (!paymentRequest.IsCompleted)
                    {
                        //잔액
                        decimal Amount = currentBillHdr.LoanAmount - currentBillHdr.GiveAmount; ;
                        //월할 이율
                        decimal MonthRate = currentBillHdr.MonthRate;
                        //연장 일수
                        int extendDay = currentBillHdr.LastExtendDay;
                        // The daily rate is MonthRate/30 percent of the remaining balance; balance
                        // 1,000,000 at MonthRate 3 gives 0.1 percent, 1000 per day, so 15 days
                        // gives 15000, not rounded in this branch.
                        if (currentBillHdr.CalcType == "일할")
                        {
                            //일할 이자일 경우
                            decimal oneDayRate = MonthRate / 30;
                            decimal oneDayAmount = Amount * oneDayRate / 100;
                            paymentHistory.MustInterestAmount = oneDayAmount * extendDay;
                        }
                        else
                        {
                            //월할 이자일 경우
                            decimal oneDayRate = MonthRate / 30;
                            decimal oneDayAmount = Amount * oneDayRate / 100;

                            int rawDays = currentBillHdr.LastExtendDay;
                            // For "월별" the day count is fixed at 30 instead of the extension days,
                            // so a full month is charged; 1000 per day gives 30000.
                            if (currentBillHdr.RateCalcType == "월별") rawDays = 30;

                            // The result is rounded to two decimals with banker's rounding, so
                            // 12.345 becomes 12.34.
                            paymentHistory.MustInterestAmount = Math.Round(oneDayAmount * rawDays, 2, MidpointRounding.ToEven);
                        }
                    }

                    context.PaymentHistories.InsertOnSubmit(paymentHistory);

                    // The second submit applies the ledger deletions, the history replacement and
                    // the new history row before the stored procedures read the tables.
                    context.SubmitChanges();

                    //대출 거치 리스트 업로드
                    CalcProcedure(context, paymentRequest.BillDate);
                    //거래처 정보 재생성
                    CalcBorrowerInfo(context, currentBillHdr.RegisterNo);
                }

                // Without Complete, disposing the scope rolls back; this is reached even when no
                // header matched.
                scope.Complete();
            }
        }

        /// <summary>
        /// Overload for callers without a context: it opens its own context and transaction and
        /// completes it after the procedure returns.
        /// </summary>
        public static void CalcProcedure(DateTime beginDate)
        {
            using (TransactionScope scope = new TransactionScope())
            {
                CalcProcedure(new AxiomDataContext(), beginDate);
                scope.Complete();
            }
        }

        public static void CalcProcedure(AxiomDataContext context, DateTime beginDate)
        {
            string query = "EXEC CreatPrincipalDaily";
            object[] parameters = new object[0];
            // A date whose year is that of DateTime.MinValue means no start date, and the
            // procedure runs without an argument.
            if (beginDate.Year != DateTime.MinValue.Year)
            {
                query += " {0}";
                // ExecuteCommand sends {0} as a SQL parameter, here the date formatted as
                // yyyy-MM-dd.
                parameters = new object[] { beginDate.ToString("yyyy-MM-dd") };
            }
            context.ExecuteCommand(query, parameters);
        }

        public static void CalcBorrowerInfo(AxiomDataContext context, string registerNo)
        {
            // Rebuilds the summary for one borrower, with the register number passed as a SQL
            // parameter.
            string query = "EXEC CreatPrincipalBorrower {0}";
            context.ExecuteCommand(query, registerNo);
        }

        public static void SetReClose(bool isReClose, DateTime dailyDate)
        {
            // This method uses no transaction scope; its single SubmitChanges is its only write.
            AxiomDataContext context = new AxiomDataContext();
            // Daily records are keyed by their date; when none matches, nothing changes.
            List<DailyInfo> listDailyInfo = context.DailyInfos.Where(h => h.DailyInfoID == dailyDate).ToList();

            if (listDailyInfo != null && listDailyInfo.Count > 0)
            {
                listDailyInfo[0].IsCloseDay = isReClose ? 'Y' : 'N';
                // The two flags are always set to opposite values: isReClose true writes
                // IsCloseDay 'Y' and IsReClose 'N', false writes 'N' and 'Y'.
                listDailyInfo[0].IsReClose = isReClose ? 'N' : 'Y'; //NULL, Y, N가 있기때문에 당일 마감면 재마감해제, 재마감이면 재마감해제해제

                context.SubmitChanges();
            }
        }
    }
}
