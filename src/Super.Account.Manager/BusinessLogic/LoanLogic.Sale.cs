/*
 * Handles the sale side of loan bills and the lookup and deletion of other-transaction records.
 * SetLoanSale walks the given list inside one TransactionScope, and closes out each bill whose
 * status is sale. Closing out means splitting the sold price into principal and interest, updating
 * the borrower counters, and queuing other-transaction and payment-history records under one
 * shared tranID. DeleteOtherTransaction removes one transaction after checking its day's daily
 * record. It reverses that amount on the daily record, keeps a history copy and then recalculates
 * that date.
 */
namespace Super.Account.Manager.BusinessLogic
{
    using Super.Account.Manager.Common;
    using Super.Account.Manager.Data;
    using Super.Account.Manager.Data.Loan;
    using Super.Base.Util;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Transactions;

    public partial class LoanLogic
    {
        /// <summary>
        /// 대출판매
        /// </summary>
        /// <param name="list"></param>
        public static void SetLoanSale(List<LoanListData> list)
        {
            // Every change is submitted once at the end, and Complete is reached only if no item
            // throws, so one failed lookup abandons the whole list.
            using (TransactionScope transactionScope = new TransactionScope())
            {
                var dc = new AxiomDataContext();
                var dt = DateTime.Now;
                foreach (var data in list)
                {
                    // First throws if the header ID is not in the table.
                    var billHdr = dc.BillHdrs.First(p => p.BillHdrID == data.BillHdr.BillHdrID);
                    var beweenBillHdrHistory = GetBillHdrHistoryFromHdr(billHdr);
                    // SalePrice and the modifier fields are written for every item, but only items
                    // with the sale status go through the close-out below.
                    billHdr.SalePrice = data.BillHdr.SalePrice;
                    billHdr.ModifiedBy = StartupInfo.CurrentUser.UserID;
                    billHdr.ModifiedDate = dt;

                    if (data.Status == ConstantCode.BillHdrStatusIsSale)
                    {
                        // This one tranID links the bill history, every other-transaction record
                        // and the payment history written for this item.
                        int tranID = GetNextTranId(dc);

                        billHdr.Status = ConstantCode.BillHdrStatusIsDead;
                        billHdr.SoldBy = StartupInfo.CurrentUser.UserID;

                        billHdr.SoldPrice = data.BillHdr.SoldPrice;
                        billHdr.SoldProfitAmount = data.BillHdr.SoldPrice - data.TotalGiveAmount;
                        billHdr.FinishDate = dt;

                        // FinishDay is the elapsed days rounded up. For example, 10.25 days gives
                        // 10 and then 11, while exactly 10.0 days stays at 10.
                        double days = (dt - billHdr.BillDate).TotalDays;
                        billHdr.FinishDay = (int)days;
                        if (days > (int)days)
                        {
                            billHdr.FinishDay++;
                        }

                        // The principal still owed. For example, with LoanAmount 1000 and
                        // GiveAmount 300, that is 700. A sold price of 900 gives interest 200 and
                        // principal 700. A sold price of 500 gives principal 500 and no interest.
                        decimal giveAmount = billHdr.LoanAmount - billHdr.GiveAmount;

                        decimal interestAmount = 0;

                        if (giveAmount < billHdr.SoldPrice)
                        {
                            interestAmount = billHdr.SoldPrice - giveAmount;
                        }
                        else
                        {
                            giveAmount = billHdr.SoldPrice;
                        }

                        // After a sale above the owed principal, GiveAmount reaches LoanAmount.
                        billHdr.GiveAmount += giveAmount;
                        billHdr.InterestAmount += interestAmount;

                        SetLoanDailyAlert(ConstantCode.BillHdrStatusIsDead, dt);

                        AddBillHistory(dc, beweenBillHdrHistory, tranID, ConstantCode.BillHdrHistoryTypeIsDead);

                        // Only the first borrower matching the register number has its counters
                        // moved from active and overdue to dead; with no match, no counter
                        // changes.
                        var borrowers = dc.Borrowers.Where(p => p.RegNo == billHdr.RegisterNo).ToList();

                        if (borrowers.Count > 0)
                        {
                            borrowers[0].IsActiveLoan--;
                            borrowers[0].OverdueLoanCount--;
                            borrowers[0].DeadLoanCount++;
                        }

                        // In this mode the sold price is recorded in two parts: the principal as a
                        // give-type entry, plus a dead-type entry for any interest. Otherwise the
                        // whole sold price goes in one dead-type entry.
                        if (Configuration.SaleAmountIsAllIncome)
                        {
                            SetTransaction(new OtherTransaction()
                            {
                                BillHdrID = billHdr.BillHdrID,
                                Type = ConstantCode.BillHdrHistoryTypeIsGive,
                                Amount = giveAmount,
                                BillDate = dt,
                                BillNo = SystemLogic.GetInvoiceNumberLoan1("CashIn")[0],
                                Note = string.Format("{0} 사급처리", billHdr.BillNo, billHdr.RegisterNo),
                                TranID = tranID
                            }, false);

                            if (interestAmount > 0)
                            {
                                SetTransaction(new OtherTransaction()
                                {
                                    Type = ConstantCode.BillHdrHistoryTypeIsDead,
                                    Amount = interestAmount,
                                    BillDate = dt,
                                    BillHdrID = billHdr.BillHdrID,
                                    BillNo = SystemLogic.GetInvoiceNumberLoan1("CashIn")[0],
                                    Note = $"{billHdr.BillNo} {billHdr.GoodsName} 판매",
                                    TranID = tranID
                                }, false);
                            }
                        }
                        else
                        {
                            SetTransaction(new OtherTransaction()
                            {
                                Type = ConstantCode.BillHdrHistoryTypeIsDead,
                                Amount = billHdr.SoldPrice,
                                BillDate = dt,
                                BillHdrID = billHdr.BillHdrID,
                                BillNo = SystemLogic.GetInvoiceNumberLoan1("CashIn")[0],
                                Note = $"{billHdr.BillNo} {billHdr.GoodsName} 판매",
                                TranID = tranID
                            }, false);
                        }

                        // Records the same principal and interest split as above. BeginDate.Value
                        // throws if the bill has no begin date.
                        var paymentHistory = new PaymentHistory()
                        {
                            BillHdrID = billHdr.BillHdrID,
                            CreatedBy = StartupInfo.CurrentUser.UserID,
                            CreatedDate = dt,
                            HistoryDate = dt,
                            HistoryType = ConstantCode.PaymentTypeIsBill,
                            PaymentAmount = giveAmount,
                            PaymentInterestAmount = interestAmount,
                            PaymentLossAmount = 0,
                            BeginDate = billHdr.BeginDate.Value,
                            EndDate = billHdr.EndDate,
                            TranID = tranID
                        };
                        dc.PaymentHistories.InsertOnSubmit(paymentHistory);
                    }
                }

                // Header edits, borrower counters and payment histories from all items are written
                // in this single submit.
                dc.SubmitChanges();
                transactionScope.Complete();
            }
        }

        /// <summary>
        /// billID를 갖고와서 반환
        /// </summary>
        /// <param name="billID"></param>
        /// <param name="isLoanCreate"></param>
        /// <returns></returns>
        public static LoanCreateResponse GetBillHdrByID(int billID, bool isLoanCreate = true)
        {
            // If isLoanCreate is true, billID is read as a header ID. If false, it is read as a
            // detail ID, and that detail's header and borrower are loaded as well.
            var result = new LoanCreateResponse();

            var dc = new AxiomDataContext();

            if (isLoanCreate)
            {
                // Each First call throws if its row is missing, so the caller gets an exception
                // rather than a partly filled response.
                result.BillHdr = dc.BillHdrs.First(p => p.BillHdrID == billID);
                result.Borrower = dc.Borrowers.First(p => p.RegNo == result.BillHdr.RegisterNo);
            }
            else
            {
                result.BillDtl = dc.BillDtls.First(p => p.BillDtlID == billID);
                var billHdrID = result.BillDtl.BillHdrID;
                result.BillHdr = dc.BillHdrs.First(p => p.BillHdrID == billHdrID);
                result.Borrower = dc.Borrowers.First(p => p.RegNo == result.BillHdr.RegisterNo);
            }

            return result;
        }

        /// <summary>
        /// transactionID 기준으로 대출기타거래 삭제
        /// </summary>
        /// <param name="transactionID"></param>
        public static void DeleteOtherTransaction(int transactionID)
        {
            using (TransactionScope transactionScope = new TransactionScope())
            {
                AxiomDataContext dc = new AxiomDataContext();
                // First throws when no row matches, so a missing ID ends here with an exception.
                var currentObject = dc.OtherTransactions.First(p => p.TransactionID == transactionID);

                if (currentObject != null)
                {
                    // The daily record is keyed by the transaction's bill date. It must exist and
                    // must not be marked closed, or the delete is refused with an exception.
                    var daily = dc.DailyInfos.FirstOrDefault(p => p.DailyInfoID == currentObject.BillDate);

                    if (daily == null)
                    {
                        throw new Exception(string.Format("{0} 일에 마감이 진행되지 않았습니다.", currentObject.BillDate.ToString("yyyy-MM-dd")));
                    }

                    if ('Y'.Equals(daily.IsCloseDay))
                    {
                        throw new Exception(string.Format("{0} 일에 마감이 종료되었습니다.", currentObject.BillDate.ToString("yyyy-MM-dd")));
                    }

                    decimal amount = currentObject.Amount;

                    // A give-type amount is subtracted from both the cash and other-income totals.
                    // Every other type is added to both.
                    if (ConstantCode.BillHdrHistoryTypeIsGive.Equals(currentObject.Type))//지급
                    {
                        daily.CashAmount -= amount;
                        daily.OtherIncomeAmount -= amount;
                    }
                    else
                    {
                        daily.CashAmount += amount;
                        daily.OtherIncomeAmount += amount;
                    }

                    dc.OtherTransactions.DeleteOnSubmit(currentObject);

                    // Keeps a copy of the deleted row, with its original creator and the current
                    // user as modifier.
                    var history = new OtherTransactionHistory()
                    {
                        Amount = currentObject.Amount,
                        BillDate = currentObject.BillDate,
                        BillNo = currentObject.BillNo,
                        CreatedBy = currentObject.CreatedBy,
                        CreatedDate = currentObject.CreatedDate,
                        ModifiedBy = StartupInfo.CurrentUser.UserID,
                        ModifiedDate = DateTime.Now,
                        Note = currentObject.Note,
                        TransactionID = currentObject.TransactionID,
                        Type = currentObject.Type
                    };

                    dc.OtherTransactionHistories.InsertOnSubmit(history);
                    // The delete, the history row and the daily totals are submitted before
                    // CalcProcedure runs on the same context and date.
                    dc.SubmitChanges();

                    LoanLogic.CalcProcedure(dc, currentObject.BillDate);
                    // Reached only if the recalculation returns without throwing; otherwise the
                    // scope is disposed without completing.
                    transactionScope.Complete();
                }
            }
        }

        /// <summary>
        /// transactionID 기준으로 기타거래의 정보를 갖고온다.
        /// </summary>
        /// <param name="transactionID"></param>
        /// <returns></returns>
        public static OtherTransaction GetOtherTransactionInfo(int transactionID)
        {
            // A new data context is made per call. First throws if the transaction ID is not
            // found.
            AxiomDataContext dc = new AxiomDataContext();
            return dc.OtherTransactions.First(p => p.TransactionID == transactionID);
        }
    }
}
