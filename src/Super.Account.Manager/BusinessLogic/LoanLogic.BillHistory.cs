/*
 * Undoes one loan transaction by restoring the bill header from a saved history snapshot.
 * DeleteBillHistory finds the live header and the history row for the given bill and transaction,
 * and copies the snapshot back onto the header through GetBillHdrFromHistory. It then queues
 * deletion of that transaction's other transactions, payment histories and bill details, and
 * records daily alerts chosen by the history status. Everything is submitted inside one
 * TransactionScope. CalcProcedure is then run from the derived calculation date.
 */
using CloudLine.PosApi.Client;
using Super.Base.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Transactions;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        /// <summary>
        /// Copies each listed snapshot field onto the given header and returns that same instance.
        /// When the header is an entity loaded by a data context, the overwrite is saved by that
        /// context's SubmitChanges. The history's HistoryStatus and TranID are not copied.
        /// </summary>
        public static BillHdr GetBillHdrFromHistory(BillHdrHistories billHdrHistory, BillHdr billHdr)
        {
            billHdr.BillHdrID = billHdrHistory.BillHdrID;
            billHdr.BeginDate = billHdrHistory.BeginDate;
            billHdr.BillDate = billHdrHistory.BillDate;
            billHdr.BillMoney = billHdrHistory.BillMoney;
            billHdr.BillMoneyLoss = billHdrHistory.BillMoneyLoss;
            billHdr.BillNo = billHdrHistory.BillNo;
            billHdr.CalcType = billHdrHistory.CalcType;
            billHdr.CloseMoney = billHdrHistory.CloseMoney;
            billHdr.ContactDate = billHdrHistory.ContactDate;
            billHdr.ContactNote = billHdrHistory.ContactNote;
            billHdr.ContactStatus = billHdrHistory.ContactStatus;
            billHdr.Cost = billHdrHistory.Cost;
            billHdr.CreatedBy = billHdrHistory.CreatedBy;
            billHdr.CreatedDate = billHdrHistory.CreatedDate;
            billHdr.DayRate = billHdrHistory.DayRate;
            billHdr.DecreaseLossDay = billHdrHistory.DecreaseLossDay;
            billHdr.EndDate = billHdrHistory.EndDate;
            billHdr.ExtendCount = billHdrHistory.ExtendCount;
            billHdr.FinishDate = billHdrHistory.FinishDate;
            billHdr.FinishDay = billHdrHistory.FinishDay;
            billHdr.GiveAmount = billHdrHistory.GiveAmount;
            billHdr.GiveBillMoney = billHdrHistory.GiveBillMoney;
            billHdr.GiveBillMoneyLoss = billHdrHistory.GiveBillMoneyLoss;
            billHdr.GoodsGroupID = billHdrHistory.GoodsGroupID;
            billHdr.GoodsName = billHdrHistory.GoodsName;
            billHdr.GoodsQty = billHdrHistory.GoodsQty;
            billHdr.GoodsStandart = billHdrHistory.GoodsStandart;
            billHdr.GoodsWeight = billHdrHistory.GoodsWeight;
            billHdr.InterestAmount = billHdrHistory.InterestAmount;
            billHdr.IsContact = billHdrHistory.IsContact;
            billHdr.IsMultiGoods = billHdrHistory.IsMultiGoods;
            billHdr.LastExtendDay = billHdrHistory.LastExtendDay;
            billHdr.LoanAmount = billHdrHistory.LoanAmount;
            billHdr.LoanDay = billHdrHistory.LoanDay;
            billHdr.LoanType = billHdrHistory.LoanType;
            billHdr.Location = billHdrHistory.Location;
            billHdr.LossAmount = billHdrHistory.LossAmount;
            billHdr.LostDayRate = billHdrHistory.LostDayRate;
            billHdr.ModifiedBy = billHdrHistory.ModifiedBy;
            billHdr.ModifiedDate = billHdrHistory.ModifiedDate;
            billHdr.MonthRate = billHdrHistory.MonthRate;
            billHdr.OtherPersonName = billHdrHistory.OtherPersonName;
            billHdr.OtherPersonRegNo = billHdrHistory.OtherPersonRegNo;
            billHdr.RateCalcType = billHdrHistory.RateCalcType;
            billHdr.RegisterNo = billHdrHistory.RegisterNo;
            billHdr.RePaymentAmount = billHdrHistory.RePaymentAmount;
            billHdr.SalePrice = billHdrHistory.SalePrice;
            billHdr.SoldBy = billHdrHistory.SoldBy;
            billHdr.SoldPrice = billHdrHistory.SoldPrice;
            billHdr.SoldProfitAmount = billHdrHistory.SoldProfitAmount;
            billHdr.Status = billHdrHistory.Status;
            billHdr.WaitDay = billHdrHistory.WaitDay;
            return billHdr;
        }

        public static void DeleteBillHistory(int billHdrId, int tranId)
        {
            // Scope.Complete is reached only after SubmitChanges. Any exception thrown before it
            // leaves the scope uncompleted, so the header overwrite and the deletions are not
            // committed.
            using (TransactionScope scope = new TransactionScope())
            {
                using AxiomDataContext context = new AxiomDataContext();

                // If no header has this ID, the method ends without error and changes nothing.
                List<BillHdr> checkBillHdr = context.BillHdrs.Where(q => q.BillHdrID == billHdrId).ToList();
                if (checkBillHdr.Count > 0)
                {
                    // Both the bill ID and the transaction ID must match. Only the first matching
                    // row is used below.
                    List<BillHdrHistories> billHdrHisList = context.BillHdrHistories.Where(q => q.BillHdrID == billHdrId
                        && q.TranID == tranId).ToList();

                    if (billHdrHisList.Count > 0)
                    {
                        BillHdr billHdr = checkBillHdr[0];
                        // The live end date is captured before the header is overwritten by the
                        // snapshot. It is used later for the delete-extend alert on the exact
                        // Extended status.
                        DateTime endDate = billHdr.EndDate;
                        BillHdrHistories billHdrHis = billHdrHisList[0];
                        // The branch taken below depends on the history row's status, not the
                        // header's current status.
                        string status = billHdrHis.HistoryStatus;

                        billHdr = LoanLogic
                            .GetBillHdrFromHistory(billHdrHis, billHdr);

                        // These are deferred queries. Each Count() or ToList() runs a new database
                        // query. Rows queued with DeleteAllOnSubmit stay in the database until
                        // SubmitChanges, so the later counts still see them.
                        IQueryable<OtherTransaction> otherTransactions = context.OtherTransactions
                            .Where(q => q.BillHdrID == billHdrId && q.TranID == tranId);

                        IQueryable<PaymentHistory> paymentHistories = context.PaymentHistories
                            .Where(q => q.BillHdrID == billHdrId && q.TranID == tranId);

                        IQueryable<BillDtl> billDtls = context.BillDtls.Where(q => q.BillHdrID == billHdrId
                            && q.TranID == tranId);

                        // The day being undone comes from the first payment history if there is
                        // one. Otherwise it comes from the first other transaction's BillDate.
                        DateTime historyDate = paymentHistories.Count() > 0 ? paymentHistories.ToList()[0].HistoryDate : otherTransactions.ToList()[0].BillDate;

                        // Matches the daily record on year, month and day only, so any time part
                        // of either value is ignored.
                        DailyInfo checkDaily = context.DailyInfos.FirstOrDefault(q => q.DailyInfoID.Year == historyDate.Year
                            && q.DailyInfoID.Month == historyDate.Month && q.DailyInfoID.Day == historyDate.Day);

                        // A missing daily record, or one marked closed with 'Y', aborts the method
                        // before any deletion is queued.
                        if (checkDaily == null)
                        {
                            throw new Exception(String.Format(Resources.messageDailyInfoNotFound,
                                historyDate.ToString("dd/MM/yyyy")));
                        }
                        else if ('Y'.Equals(checkDaily.IsCloseDay))
                        {
                            throw new Exception(String.Format(Resources.messageDailyCloseNotProcess,
                                historyDate.ToString("dd/MM/yyyy")));
                        }

                        if (otherTransactions != null && otherTransactions.Count() > 0)
                        {
                            context.OtherTransactions.DeleteAllOnSubmit(otherTransactions);
                        }
                        if (paymentHistories != null && paymentHistories.Count() > 0)
                        {
                            context.PaymentHistories.DeleteAllOnSubmit(paymentHistories);
                        }
                        if (billDtls != null && billDtls.Count() > 0)
                        {
                            context.BillDtls.DeleteAllOnSubmit(billDtls);
                        }
                        // The date passed to the alerts and to CalcProcedure prefers the other
                        // transaction's BillDate and falls back to historyDate.
                        DateTime calcDate = otherTransactions.Count() > 0 ? otherTransactions.ToList()[0].BillDate : historyDate;

                        DateTime endDateToCompare = billHdrHis.EndDate;
                        // Packs the date as year*10000 + month*100 + day so two dates compare as
                        // integers without their time. Month and day add at most 1231, which is
                        // below 10000, so a later year always gives a larger number.
                        int endDateCompare = endDateToCompare.Year * 10000 + endDateToCompare.Month * 100 + endDateToCompare.Day;

                        int calcDateCompare = calcDate.Year * 10000 + calcDate.Month * 100 + calcDate.Day;

                        // Contains also catches statuses that only include the Extended text. The
                        // exact-match test inside splits the exact status from those others.
                        if (status.Contains(Resources.loanStatusExtended))
                        {
                            // If the snapshot's end date is after calcDate, an Extended alert is
                            // set on that end date. If it is the same day, an Active alert is set.
                            // If it is earlier, no alert is set here.
                            if (endDateCompare > calcDateCompare)
                            {
                                LoanLogic.SetLoanDailyAlert(Resources.loanStatusExtended, endDateToCompare);
                            }
                            else if (endDateCompare == calcDateCompare)
                            {
                                LoanLogic.SetLoanDailyAlert(Resources.loanStatusActive, endDateToCompare);
                            }

                            // An exact Extended status sets a delete-extend alert on the live
                            // header's end date captured before the restore, then an Active alert
                            // on calcDate. Any other status containing the Extended text gets a
                            // Deleted alert instead.
                            if (Resources.loanStatusExtended.Equals(status))
                            {
                                LoanLogic.SetLoanDailyAlert(Resources.loanStatusDeleteExtend, endDate);
                                LoanLogic.SetLoanDailyAlert(Resources.loanStatusActive, calcDate);
                            }
                            else
                            {
                                LoanLogic.SetLoanDailyAlert(Resources.loanStatusDeleted, calcDate);
                            }
                        }
                        else if (Resources.loanStatusFinished.Equals(status))
                        {
                            // A Finished status produces alerts only when the transaction had bill
                            // detail rows.
                            if (billDtls != null && billDtls.Count() > 0)
                            {
                                if (endDateCompare > calcDateCompare)
                                {
                                    LoanLogic.SetLoanDailyAlert(Resources.loanStatusExtended, endDateToCompare);
                                }
                                else if (endDateCompare == calcDateCompare)
                                {
                                    LoanLogic.SetLoanDailyAlert(Resources.loanStatusActive, endDateToCompare);
                                }

                                LoanLogic.SetLoanDailyAlert(Resources.loanStatusDeleteExtend, calcDate);
                            }
                        }
                        else if (Resources.loanStatusSold.Equals(status))
                        {
                            // Sold and ReSold each get their own delete alert on calcDate.
                            LoanLogic.SetLoanDailyAlert(Resources.loanStatusDeleteSold, calcDate);
                        }
                        else if (Resources.loanStatusReSold.Equals(status))
                        {
                            LoanLogic.SetLoanDailyAlert(Resources.loanStatusDeleteReSold, calcDate);
                        }

                        // Saves the restored header fields and the queued deletions together. Only
                        // after this is the scope marked complete.
                        context.SubmitChanges();
                        scope.Complete();

                        // CalcProcedure runs with calcDate only after the changes are submitted
                        // and the scope has been marked complete.
                        LoanLogic.CalcProcedure(calcDate);
                    }
                    else
                    {
                        // A header without a history row for this transaction is reported as
                        // missing loan data.
                        throw new Exception(Resources.messageLoanDataIsNotFound);
                    }

                }
            }
        }
    }
}
