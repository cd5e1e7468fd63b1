/*
 * Closes a loan header and records the closing payment, and separately records an adjustment
 * against one scheduled date. SetClosePayment snapshots the header with GetBillHdrHistoryFromHdr
 * before marking it ended. It then retires the open schedule rows of the latest contract and
 * builds a GraphicPayment from the first qualifying one. Next it posts one OtherTransaction per
 * non-zero amount and queues payment and header history rows through AddBillHistory. SetLoanAmount
 * follows the same contract lookup and transaction posting but writes a GraphicPayment whose only
 * amount is MorePaymentAmount, plus one adjustment transaction. Both methods do their context work
 * inside a TransactionScope, so it commits only when Complete is reached.
 */
using Super.Account.Manager.Common;
using Super.Account.Manager.Entity.Loan.Auto;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        /// <summary>
        /// Closes the header identified by billHdrId as of billDate. giveAmount is stored as the
        /// closing money, rateAmount as interest and totalDays as the finish day count.
        /// morePaymentAmount is posted as an extra payment when positive and as an uncovered amount
        /// when negative. If no header matches, nothing is written and the scope still completes.
        /// </summary>
        public static void SetClosePayment(int billHdrId, int paymentScheduleId, DateTime billDate,
   decimal totalAmount, decimal giveAmount, decimal rateAmount, decimal morePaymentAmount, int totalDays)
        {
            // Work done through the context opened inside this scope enlists in the ambient
            // transaction. An exception anywhere below leaves the scope disposed without Complete,
            // which rolls those writes back.
            using (TransactionScope scope = new TransactionScope())
            {
                // One timestamp is reused for the created and modified fields of every row written
                // here, so they match.
                DateTime nowDate = DateTime.Now;
                AxiomDataContext context = new AxiomDataContext();

                List<BillHdr> billHdrs = context.BillHdrs.Where(u => u.BillHdrID == billHdrId).ToList();
                if (billHdrs.Count > 0)
                {
                    // The same transaction id is stamped on the GraphicPayment, each posted
                    // OtherTransaction, the PaymentHistory and the header history, tying all rows
                    // of this close together.
                    int tranId = GetNextTranId(context);
                    BillHdr billHdr = billHdrs[0];
                    // Taken before the UPDATE, so the history row records the header as it was
                    // before closing.
                    BillHdrHistories billHistory = GetBillHdrHistoryFromHdr(billHdr);

                    // The raw UPDATE bypasses change tracking, so the loaded billHdr keeps its old
                    // values in memory. The fields read from it later (BillNo, RegisterNo,
                    // BeginDate, EndDate) are not among those changed here. GiveAmount is set from
                    // the row's own LoanAmount; giveAmount goes into CloseMoney instead.
                    context.ExecuteCommand(@"UPDATE [BillHdr] SET CloseMoney = {1}, InterestAmount = {2}, 
                        LossAmount = {3}, FinishDate = {4}, FinishDay = {5}, GiveAmount = LoanAmount, Status = 'Ended'
                        WHERE BillHdrID = {0}", billHdrId, giveAmount, rateAmount, 0, billDate, totalDays);
                    context.SubmitChanges();

                    // BillContract En son id
                    List<BillContract> billContract = context.BillContracts.Where(u => u.BillHdrID == billHdrId).OrderBy(u => u.ContractDate).ToList();
                    // Contracts are ordered by ContractDate, so the last element is the latest
                    // contract. A header with no contract makes this index throw, which aborts the
                    // whole close.
                    BillContract lastBillContract = billContract[billContract.Count - 1];
                    int lastContractID = lastBillContract.BillContractID;

                    // Bill PaymentSchedule 
                    PaymentSchedule pPaymentSchedule = new PaymentSchedule();
                    // Stays false until an open schedule with a positive LoanDay is found. If none
                    // is found, pPaymentSchedule remains the freshly constructed object, so the
                    // Must* fields below come from an unsaved PaymentSchedule rather than from the
                    // database.
                    bool lFind = false;
                    // Only rows still in status "N" on the latest contract are considered,
                    // earliest ScheduleDate first, so the first qualifying row is the nearest
                    // pending installment.
                    List<PaymentSchedule> paymentSchedules = context.PaymentSchedules.Where(u => u.BillHdrID == billHdrId &&
                        u.BillContractID == lastContractID && u.Status.Equals("N")).OrderBy(u => u.ScheduleDate).ToList();

                    if (paymentSchedules != null && paymentSchedules.Count > 0)
                    {
                        foreach (PaymentSchedule lBill in paymentSchedules)
                        {
                            // Only the first row with LoanDay above zero is chosen. For example,
                            // with open rows of LoanDay 0, 30 and 30 in date order, the second row
                            // becomes the reference schedule.
                            if (!lFind && lBill.LoanDay > 0) // Ödeme Gün 0 dan büyük olacak
                            {
                                pPaymentSchedule = lBill;
                                lFind = true;
                            }
                            // Every open row of the latest contract is marked "1", whether or not
                            // it was chosen, so after a close no "N" rows remain for that
                            // contract.
                            lBill.Status = "1";
                            // Each status change is submitted as the loop goes, still inside the
                            // ambient transaction.
                            context.SubmitChanges();
                        }
                    }

                    GraphicPayment graphicPayment = new GraphicPayment();
                    graphicPayment.BillHdrID = billHdrId;
                    graphicPayment.TranID = tranId;
                    graphicPayment.CreatedBy = StartupInfo.CurrentUser.UserID;
                    graphicPayment.CreatedDate = nowDate;
                    graphicPayment.ModifiedBy = StartupInfo.CurrentUser.UserID;
                    graphicPayment.ModifiedDate = nowDate;

                    // The Must* fields copy what the chosen schedule expected; the fields below
                    // record what was actually paid at close.
                    graphicPayment.MustPaymentDate = pPaymentSchedule.ScheduleDate;
                    graphicPayment.MustLoanDay = pPaymentSchedule.LoanDay;
                    graphicPayment.MustGiveLoanAmount = pPaymentSchedule.GiveLoanAmount;
                    graphicPayment.MustLoanAmount = pPaymentSchedule.LoanAmount;
                    graphicPayment.MustRateLoanAmount = pPaymentSchedule.RateLoanAmount;
                    graphicPayment.PaymentScheduleID = pPaymentSchedule.PaymentScheduleID;

                    graphicPayment.PaymentDate = billDate;
                    graphicPayment.TotalAmount = totalAmount;
                    graphicPayment.RateLoanAmount = rateAmount;
                    graphicPayment.GiveLoanAmount = giveAmount;
                    graphicPayment.LossAmount = 0;
                    graphicPayment.LossDay = 0;
                    // Stored with its sign flipped: an extra payment of 50 becomes -50 here, and a
                    // shortfall of -30 becomes 30.
                    graphicPayment.MorePaymentAmount = morePaymentAmount * -1;

                    // Each non-zero component is posted as its own OtherTransaction under the
                    // shared TranID. Each call takes the first element returned by a fresh
                    // GetInvoiceNumberLoan1 call as its BillNo.
                    if (graphicPayment.RateLoanAmount > 0)
                    {
                        SetTransaction(new OtherTransaction
                        {
                            TranID = graphicPayment.TranID,
                            Type = "PIS",
                            Amount = graphicPayment.RateLoanAmount,
                            BillDate = graphicPayment.PaymentDate,
                            BillNo = SystemLogic.GetInvoiceNumberLoan1(SystemLogic.InvoiceTypeIstihkak)[0],
                            BillHdrID = graphicPayment.BillHdrID,
                            Note = string.Format("{0} No'lı Belgede Faiz Tahsilatı Kayıtları. Talep No: {1}",
                            billHdr.BillNo,
                            billHdr.RegisterNo)
                        }, false);
                    }

                    if (graphicPayment.LossAmount > 0)
                    {
                        SetTransaction(new OtherTransaction
                        {
                            TranID = graphicPayment.TranID,
                            Type = "PZT",
                            Amount = graphicPayment.LossAmount,
                            BillDate = graphicPayment.PaymentDate,
                            BillHdrID = graphicPayment.BillHdrID,
                            BillNo = SystemLogic.GetInvoiceNumberLoan1(SystemLogic.InvoiceTypeIstihkak)[0],
                            Note = string.Format("{0} No'lı Belgede Zarar Tahsilatı Kayıtları. Talep No: {1}",
                            billHdr.BillNo,
                            billHdr.RegisterNo)
                        }, false);
                    }

                    // giveAmount, the principal collected, is posted as type "AP".
                    if (graphicPayment.GiveLoanAmount > 0)
                    {
                        SetTransaction(new OtherTransaction
                        {
                            TranID = graphicPayment.TranID,
                            BillHdrID = graphicPayment.BillHdrID,
                            Type = "AP",
                            Amount = graphicPayment.GiveLoanAmount,
                            BillDate = graphicPayment.PaymentDate,
                            BillNo = SystemLogic.GetInvoiceNumberLoan1(SystemLogic.InvoiceTypeIstihkak)[0],
                            Note = string.Format("{0} No'lı Belgede Anapara Tahsilatı Kayıtları. Talep No: {1}",
                            billHdr.BillNo,
                            billHdr.RegisterNo)
                        }, false);
                    }

                    // More Payment
                    if (morePaymentAmount > 0)
                    {
                        // A positive morePaymentAmount is posted as type "AFT" with its value as
                        // given.
                        SetTransaction(new OtherTransaction
                        {
                            TranID = graphicPayment.TranID,
                            BillHdrID = graphicPayment.BillHdrID,
                            Type = "AFT",
                            Amount = morePaymentAmount,
                            BillDate = graphicPayment.PaymentDate,
                            BillNo = SystemLogic.GetInvoiceNumberLoan1(SystemLogic.InvoiceTypeIstihkak)[0],
                            Note = string.Format("{0} No'lı Belgede Fazla Ödeme Tahsilatı Kayıtları. Talep No: {1}",
                            billHdr.BillNo,
                            billHdr.RegisterNo)
                        }, false);
                    }
                    else if (morePaymentAmount < 0)
                    {
                        // A negative morePaymentAmount is posted as type "FAKST" with its absolute
                        // value, so -30 posts 30. A zero value posts neither this nor the "AFT"
                        // transaction.
                        SetTransaction(new OtherTransaction
                        {
                            TranID = graphicPayment.TranID,
                            BillHdrID = graphicPayment.BillHdrID,
                            Type = "FAKST",
                            Amount = Math.Abs(morePaymentAmount),
                            BillDate = graphicPayment.PaymentDate,
                            BillNo = SystemLogic.GetInvoiceNumberLoan1(SystemLogic.InvoiceTypeIstihkak)[0],
                            Note = string.Format("{0} No'lı Belgede Karşılıksız Checkin Kayıtları. Talep No: {1}",
                            billHdr.BillNo,
                            billHdr.RegisterNo)
                        }, false);
                    }

                    if (morePaymentAmount > 0)
                    {
                        graphicPayment.MorePaymentAmount = morePaymentAmount * -1;
                        morePaymentAmount = 0;
                    }

                    // Queued only; the insert happens at the final SubmitChanges together with the
                    // payment and header history rows.
                    context.GraphicPayments.InsertOnSubmit(graphicPayment);

                    // Payment History
                    PaymentHistory paymentHistory = new PaymentHistory();
                    paymentHistory.BillHdrID = billHdr.BillHdrID;
                    paymentHistory.CreatedBy = StartupInfo.CurrentUser.UserID;
                    paymentHistory.CreatedDate = nowDate;
                    // HistoryDate is the payment date billDate, while CreatedDate is the moment
                    // the close was recorded.
                    paymentHistory.HistoryDate = graphicPayment.PaymentDate;
                    paymentHistory.HistoryType = "Portföy Kapama";
                    paymentHistory.PaymentAmount = graphicPayment.GiveLoanAmount;
                    paymentHistory.PaymentInterestAmount = graphicPayment.RateLoanAmount;
                    paymentHistory.PaymentLossAmount = graphicPayment.LossAmount;
                    paymentHistory.BillMoney = 0;
                    paymentHistory.BillMoneyLoss = 0;
                    // BeginDate is read through Value, so a header without a BeginDate throws here
                    // and the close rolls back.
                    paymentHistory.BeginDate = billHdr.BeginDate.Value;
                    paymentHistory.EndDate = billHdr.EndDate;
                    paymentHistory.RePaymentAmount = 0;
                    paymentHistory.TranID = graphicPayment.TranID;
                    context.PaymentHistories.InsertOnSubmit(paymentHistory);

                    // Bill History
                    AddBillHistory(context, billHistory, graphicPayment.TranID, "Portföy Kapatma");

                    // Take Transactions to database
                    context.SubmitChanges();
                }
                // Also reached when no header matched; in that case the scope completes with
                // nothing written.
                scope.Complete();
            }
        }

        /// <summary>
        /// Records an adjustment against the latest contract's schedule row whose ScheduleDate
        /// equals billDate. The difference between (giveAmount minus morePaymentAmount) and
        /// totalAmount decides whether an uncovered amount or an extra payment is posted. The
        /// header, schedule statuses and history tables are not changed here.
        /// </summary>
        public static void SetLoanAmount(int billHdrId, int paymentScheduleId, DateTime billDate,
            decimal totalAmount, decimal giveAmount, decimal morePaymentAmount)
        {
            using (TransactionScope scope = new TransactionScope())
            {
                DateTime nowDate = DateTime.Now;
                AxiomDataContext context = new AxiomDataContext();

                // Indexing the list throws when no header has this id, so the method requires an
                // existing header.
                BillHdr billHdr = context.BillHdrs.Where(u => u.BillHdrID == billHdrId).ToList()[0];

                // For example, giveAmount 1000 and morePaymentAmount 200 give lossAmount 800.
                decimal lossAmount = (giveAmount - morePaymentAmount);

                int lastContractID = 0;
                int tranId = GetNextTranId(context);

                // BillContract En son id
                List<BillContract> billContract = context.BillContracts.Where(u => u.BillHdrID == billHdrId).OrderBy(u => u.ContractDate).ToList();
                BillContract lastBillContract = billContract[billContract.Count - 1];
                lastContractID = lastBillContract.BillContractID;

                // First throws when no schedule row of the latest contract falls exactly on
                // billDate. Status is not filtered, so a row already marked "1" can still match.
                PaymentSchedule pPaymentSchedule = context.PaymentSchedules.First(u => u.BillHdrID == billHdrId &&
                    u.BillContractID == lastContractID && u.ScheduleDate == billDate);

                GraphicPayment graphicPayment = new GraphicPayment();
                graphicPayment.BillHdrID = billHdrId;
                graphicPayment.TranID = tranId;
                graphicPayment.CreatedBy = StartupInfo.CurrentUser.UserID;
                graphicPayment.CreatedDate = nowDate;
                graphicPayment.ModifiedBy = StartupInfo.CurrentUser.UserID;
                graphicPayment.ModifiedDate = nowDate;

                graphicPayment.MustPaymentDate = pPaymentSchedule.ScheduleDate;
                graphicPayment.MustLoanDay = pPaymentSchedule.LoanDay;
                // The Must* amounts and the paid amounts are all zero, so the row carries only the
                // date, day count, schedule link and the adjustment in MorePaymentAmount.
                graphicPayment.MustGiveLoanAmount = 0;
                graphicPayment.MustLoanAmount = 0;
                graphicPayment.MustRateLoanAmount = 0;
                graphicPayment.PaymentScheduleID = pPaymentSchedule.PaymentScheduleID;

                graphicPayment.PaymentDate = billDate;
                graphicPayment.TotalAmount = 0;
                graphicPayment.RateLoanAmount = 0;
                graphicPayment.GiveLoanAmount = 0;
                graphicPayment.LossAmount = 0;
                graphicPayment.LossDay = 0;

                // Both branches compute the same difference: lossAmount 800 with totalAmount 700
                // gives 100, and lossAmount 300 with totalAmount 400 gives -100.
                if (lossAmount > totalAmount)
                {
                    graphicPayment.MorePaymentAmount = lossAmount - totalAmount;
                }
                else
                {
                    graphicPayment.MorePaymentAmount = lossAmount - totalAmount;
                }

                // A positive difference, such as the 100 above, is posted as an uncovered "FAKST"
                // amount of that difference.
                if (graphicPayment.MorePaymentAmount > 0)
                {
                    SetTransaction(new OtherTransaction
                    {
                        TranID = tranId,
                        BillHdrID = graphicPayment.BillHdrID,
                        Type = "FAKST",
                        Amount = graphicPayment.MorePaymentAmount,
                        BillDate = graphicPayment.PaymentDate,
                        BillNo = SystemLogic.GetInvoiceNumberLoan1(SystemLogic.InvoiceTypeIstihkak)[0],
                        Note = string.Format("{0} No'lı Belgede Karşılıksız Checkin Kayıtları. Talep No: {1}",
                        billHdr.BillNo,
                        billHdr.RegisterNo)
                    }, false);
                }
                else
                {
                    // A zero or negative difference posts "AFT" using the morePaymentAmount
                    // argument itself, not the difference. In the -100 example with
                    // morePaymentAmount 200, the transaction amount is 200.
                    SetTransaction(new OtherTransaction
                    {
                        TranID = tranId,
                        BillHdrID = graphicPayment.BillHdrID,
                        Type = "AFT",
                        Amount = morePaymentAmount,
                        BillDate = graphicPayment.PaymentDate,
                        BillNo = SystemLogic.GetInvoiceNumberLoan1(SystemLogic.InvoiceTypeIstihkak)[0],
                        Note = string.Format("{0} No'lı Belgede Fazla Ödeme Tahsilatı Kayıtları. Talep No: {1}",
                        billHdr.BillNo,
                        billHdr.RegisterNo)
                    }, false);
                }

                // The GraphicPayment is written at the following SubmitChanges, inside the scope.
                context.GraphicPayments.InsertOnSubmit(graphicPayment);

                // Take Transactions to database
                context.SubmitChanges();

                scope.Complete();
            }
        }

        /// <summary>
        /// Copies the header's current in-memory field values onto a new history object. TranID and
        /// HistoryStatus are left for AddBillHistory to fill, and AddBillHistory also overwrites
        /// the ModifiedBy and ModifiedDate copied here.
        /// </summary>
        public static BillHdrHistories GetBillHdrHistoryFromHdr(BillHdr billHdr)
        {
            BillHdrHistories lBillHistory = new BillHdrHistories();
            lBillHistory.BillHdrID = billHdr.BillHdrID;
            lBillHistory.BeginDate = billHdr.BeginDate;
            lBillHistory.BillDate = billHdr.BillDate;
            lBillHistory.BillMoney = billHdr.BillMoney;
            lBillHistory.BillMoneyLoss = billHdr.BillMoneyLoss;
            lBillHistory.BillNo = billHdr.BillNo;
            lBillHistory.CalcType = billHdr.CalcType;
            lBillHistory.CloseMoney = billHdr.CloseMoney;
            lBillHistory.ContactDate = billHdr.ContactDate;
            lBillHistory.ContactNote = billHdr.ContactNote;
            lBillHistory.ContactStatus = billHdr.ContactStatus;
            lBillHistory.Cost = billHdr.Cost;
            lBillHistory.CreatedBy = billHdr.CreatedBy;
            lBillHistory.CreatedDate = billHdr.CreatedDate;
            lBillHistory.DayRate = billHdr.DayRate;
            lBillHistory.DecreaseLossDay = billHdr.DecreaseLossDay;
            lBillHistory.EndDate = billHdr.EndDate;
            lBillHistory.ExtendCount = billHdr.ExtendCount;
            lBillHistory.FinishDate = billHdr.FinishDate;
            lBillHistory.FinishDay = billHdr.FinishDay;
            lBillHistory.GiveAmount = billHdr.GiveAmount;
            lBillHistory.GiveBillMoney = billHdr.GiveBillMoney;
            lBillHistory.GiveBillMoneyLoss = billHdr.GiveBillMoneyLoss;
            lBillHistory.GoodsGroupID = billHdr.GoodsGroupID;
            lBillHistory.GoodsName = billHdr.GoodsName;
            lBillHistory.GoodsQty = billHdr.GoodsQty;
            lBillHistory.GoodsStandart = billHdr.GoodsStandart;
            lBillHistory.GoodsWeight = billHdr.GoodsWeight;
            lBillHistory.InterestAmount = billHdr.InterestAmount;
            lBillHistory.IsContact = billHdr.IsContact;
            lBillHistory.IsMultiGoods = billHdr.IsMultiGoods;
            lBillHistory.LastExtendDay = billHdr.LastExtendDay;
            lBillHistory.LoanAmount = billHdr.LoanAmount;
            lBillHistory.LoanDay = billHdr.LoanDay;
            lBillHistory.LoanType = billHdr.LoanType;
            lBillHistory.Location = billHdr.Location;
            lBillHistory.LossAmount = billHdr.LossAmount;
            lBillHistory.LostDayRate = billHdr.LostDayRate;
            lBillHistory.ModifiedBy = billHdr.ModifiedBy;
            lBillHistory.ModifiedDate = billHdr.ModifiedDate;
            lBillHistory.MonthRate = billHdr.MonthRate;
            lBillHistory.OtherPersonName = billHdr.OtherPersonName;
            lBillHistory.OtherPersonRegNo = billHdr.OtherPersonRegNo;
            lBillHistory.RateCalcType = billHdr.RateCalcType;
            lBillHistory.RegisterNo = billHdr.RegisterNo;
            lBillHistory.RePaymentAmount = billHdr.RePaymentAmount;
            lBillHistory.SalePrice = billHdr.SalePrice;
            lBillHistory.SoldBy = billHdr.SoldBy;
            lBillHistory.SoldPrice = billHdr.SoldPrice;
            lBillHistory.SoldProfitAmount = billHdr.SoldProfitAmount;
            lBillHistory.Status = billHdr.Status;
            lBillHistory.WaitDay = billHdr.WaitDay;

            return lBillHistory;
        }

        /// <summary>
        /// Stamps the snapshot with the transaction id, a status text, the current user and the
        /// current time, then only queues the insert; the caller's later SubmitChanges writes it.
        /// </summary>
        public static void AddBillHistory(AxiomDataContext context, BillHdrHistories billHistory, int tranId, string historyStatus)
        {
            billHistory.TranID = tranId;
            billHistory.HistoryStatus = historyStatus;
            billHistory.ModifiedBy = StartupInfo.CurrentUser.UserID;
            billHistory.ModifiedDate = DateTime.Now;

            context.BillHdrHistories.InsertOnSubmit(billHistory);
        }
    }
}
