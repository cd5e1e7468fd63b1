/*
 * Reads loan lookup tables through a LINQ to SQL data context and records new loan bills together
 * with their linked rows inside one ambient transaction. Each Get method opens its own context and
 * returns a materialized list, and SetLoanDefaultValues copies three of those lists into the
 * shared Common.Configuration. SetLoanBill and SetGraphicLoan act only on a header whose ID is
 * zero. They submit the header first so that the ID it receives can be stamped on the ledger
 * entries, payment history and child rows, and they update or insert the borrower matched by
 * RegNo. IsClosedDay reports whether the single daily record for a date is flagged as closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.Entity.Loan;
using Super.Account.Manager.Entity.Loan.Auto;
using Super.Account.Manager;
using System.Data.Linq;
using System.Transactions;
using Super.Account.Manager.Common;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        /// <summary>
        /// Returns every goods group sorted by Name; the query runs against the database only when
        /// ToList enumerates it.
        /// </summary>
        public static List<GoodsGroup> GetGoodsGroup()
        {
            var context = new AxiomDataContext();
            Table<GoodsGroup> goodsGroup = context.GoodsGroups;
            var list = from t in goodsGroup orderby t.Name select t;
            return list.ToList();
        }

        /// <summary>
        /// Unlike the other readers, this returns the whole table in whatever order the database
        /// yields.
        /// </summary>
        public static List<GoodsGroupDetailInfo> GetGoodsGroupDetailInfos()
        {
            var context = new AxiomDataContext();
            return context.GoodsGroupDetailInfos.ToList();
        }

        public static List<GoodsGroupDetailValue> GetGoodsGroupDetailValues()
        {
            var context = new AxiomDataContext();
            return context.GoodsGroupDetailValues.ToList();
        }
        
        /// <summary>
        /// Loan times come back in ascending Value order.
        /// </summary>
        public static List<LoanTime> GetLoanTimes()
        {
            var context = new AxiomDataContext();
            Table<LoanTime> loanTime = context.LoanTimes;
            var list = from t in loanTime orderby t.Value select t;
            return list.ToList();
        }

        /// <summary>
        /// Interest bands come back in ascending BeginAmount order.
        /// </summary>
        public static List<InterestConfig> GetInterestConfigs()
        {
            var context = new AxiomDataContext();
            Table<InterestConfig> interestConfig = context.InterestConfigs;
            var list = from t in interestConfig orderby t.BeginAmount select t;
            return list.ToList();
        }

        public static List<LoanConfiguration> GetLoanConfigurations()
        {
            var context = new AxiomDataContext();
            return context.LoanConfigurations.ToList();
        }

        /// <summary>
        /// Replaces the three shared configuration lists with fresh reads, and each read uses a
        /// separate context; call it again to refresh values after the tables change.
        /// </summary>
        public static void SetLoanDefaultValues()
        {
            Common.Configuration.LoanInterestConfigs = GetInterestConfigs();
            Common.Configuration.LoanTimes = GetLoanTimes();
            Common.Configuration.LoanConfigurations = GetLoanConfigurations();
        }
        
        /// <summary>
        /// Takes the next number from the SQ_TranID sequence through the caller's context, so every
        /// call consumes one sequence value, and returns 0 if the query yields no row.
        /// </summary>
        public static int GetNextTranId(AxiomDataContext context)
        {
            var listID = new List<int>(context.ExecuteQuery<int>(@"SELECT NEXT VALUE FOR SQ_TranID"));
            if (listID != null && listID.Count > 0)
            {
                return listID[0];
            }
            return 0;
        }

        /// <summary>
        /// Creates a new loan bill and its dependent rows in one transaction scope; when
        /// billHdr.BillHdrID is already non-zero nothing is written and the scope still completes.
        /// </summary>
        public static void SetLoanBill(BillHdr billHdr, List<BillDtl> billDtls, Borrower borrower, List<BillPicture> pictures, bool isAutoNumber, List<BillGoods> billGoods)
        {
            // Complete is reached only after every step succeeds; if an exception escapes earlier,
            // disposing the scope rolls back the database work enlisted in it.
            using (var scope = new TransactionScope())
            {
                var context = new AxiomDataContext();
                var now = DateTime.Now;
                if (billHdr.BillHdrID == 0)
                {
                    if (isAutoNumber)
                    {
                        SystemLogic.SetInvoiceNumberLoan("F");
                    }


                    // One transaction number is fetched here and shared by the loan-out entry, the
                    // optional money entry and the payment history, so all three can be tied
                    // together.
                    int tranID = GetNextTranId(context);

                    billHdr.CreatedBy = Common.StartupInfo.CurrentUser.UserID;
                    billHdr.CreatedDate = now;
                    billHdr.ModifiedBy = Common.StartupInfo.CurrentUser.UserID;
                    billHdr.ModifiedDate = now;
                    billHdr.Status = "F";
                    billHdr.ContactNote = string.Empty;
                    billHdr.IsContact = 'N';
                    billHdr.BeginDate = billHdr.BillDate;
                    // The loss value is copied from configuration at creation, so later
                    // configuration changes do not alter existing bills.
                    billHdr.BillMoneyLoss = Common.Configuration.BillMoneyLoss;
                    billHdr.GiveBillMoneyLoss = 0;
                    billHdr.ContactStatus = -1;

                    // With three goods this gives 'Y' and with one it gives 'N'; a null or empty
                    // list leaves whatever IsMultiGoods the caller set.
                    if (billGoods != null && billGoods.Count > 0)
                    {
                        billHdr.IsMultiGoods = billGoods.Count > 1 ? 'Y' : 'N';
                    }

                    context.BillHdrs.InsertOnSubmit(billHdr);
                    // This submit must come before the lines below, because they read
                    // billHdr.BillHdrID to use as their foreign key.
                    context.SubmitChanges();

                    OtherTransaction otherTransaction = new OtherTransaction();
                    otherTransaction.Type = "F";
                    otherTransaction.Amount = billHdr.LoanAmount;
                    otherTransaction.BillDate = billHdr.BillDate;
                    // The ledger entry's number is the first element returned for the "F" series
                    // after SetInvoiceNumberLoan may have advanced it above.
                    otherTransaction.BillNo = SystemLogic.GetInvoiceNumberLoan1("F")[0];
                    otherTransaction.Note = String.Format("ปล่อย {0} ทะเบียน {1} ให้ {2}", billHdr.BillNo, billHdr.RegisterNo, borrower.Name);
                    otherTransaction.BillHdrID = billHdr.BillHdrID;
                    otherTransaction.TranID = tranID;
                    SetTransaction(otherTransaction, false);

                    // The second ledger entry is written only for a positive GiveBillMoney; zero
                    // or a negative value skips it.
                    if (billHdr.GiveBillMoney > 0)
                    {
                        OtherTransaction otherTransactionGiveMoney = new OtherTransaction();
                        otherTransactionGiveMoney.Type = "M";
                        otherTransactionGiveMoney.Amount = billHdr.GiveBillMoney;
                        otherTransactionGiveMoney.BillDate = billHdr.BillDate;
                        otherTransactionGiveMoney.BillNo = SystemLogic.GetInvoiceNumberLoan1("F")[0];
                        otherTransactionGiveMoney.Note = String.Format("สินเชื่อ {0} หนังสือ", billHdr.BillNo);
                        otherTransactionGiveMoney.BillHdrID = billHdr.BillHdrID;
                        otherTransactionGiveMoney.TranID = tranID;
                        SetTransaction(otherTransactionGiveMoney, false);
                    }

                    SetLoanDailyAlert(otherTransaction.Type, billHdr.EndDate);

                    // The borrower is matched by RegNo, and if several rows share it, only the
                    // first one returned is updated; otherwise the passed borrower is inserted.
                    var list = context.Borrowers.Where(t => t.RegNo == borrower.RegNo).ToList();
                    if (list.Count > 0)
                    {
                        Borrower borrowerOld = list[0];
                        borrowerOld.Name = borrower.Name;
                        borrowerOld.LastName = borrower.LastName;
                        borrowerOld.Address = borrower.Address;
                        borrowerOld.Phone1 = borrower.Phone1;
                        borrowerOld.Phone2 = borrower.Phone2;
                        borrowerOld.ContactPerson = borrower.ContactPerson;
                        borrowerOld.ContactPhone = borrower.ContactPhone;
                        borrowerOld.BeforeLoanCount += 1;
                        // Here IsActiveLoan is incremented (1 becomes 2), whereas SetGraphicLoan
                        // resets it to 1.
                        borrowerOld.IsActiveLoan += 1;
                        borrowerOld.LastLoanDate = billHdr.BillDate;
                        borrowerOld.ModifiedBy = Common.StartupInfo.CurrentUser.UserID;
                        borrowerOld.ModifiedDate = now;
                    }
                    else
                    {
                        // A new borrower always gets a blank FamilyName here, discarding any value
                        // the caller supplied.
                        borrower.FamilyName = string.Empty;
                        borrower.BeforeLoanCount = 1;
                        borrower.IsActiveLoan = 1;
                        borrower.OverdueLoanCount = 0;
                        borrower.DeadLoanCount = 0;
                        borrower.FirstLoanDate = now;
                        borrower.LastLoanDate = now;
                        borrower.CreatedBy = Common.StartupInfo.CurrentUser.UserID;
                        borrower.CreatedDate = now;
                        borrower.ModifiedBy = Common.StartupInfo.CurrentUser.UserID;
                        borrower.ModifiedDate = now;

                        // The insert stays pending until the SubmitChanges further down.
                        context.Borrowers.InsertOnSubmit(borrower);
                    }

                    PaymentHistory paymentHistory = new PaymentHistory();
                    paymentHistory.BillHdrID = billHdr.BillHdrID;
                    paymentHistory.CreatedBy = Common.StartupInfo.CurrentUser.UserID;
                    paymentHistory.CreatedDate = now;
                    paymentHistory.HistoryDate = billHdr.BillDate;
                    paymentHistory.HistoryType = "F";
                    paymentHistory.PaymentAmount = billHdr.LoanAmount;
                    paymentHistory.PaymentInterestAmount = 0;
                    paymentHistory.BillMoney = billHdr.GiveBillMoney;
                    // BeginDate was copied from BillDate above, so a null BillDate makes .Value
                    // throw InvalidOperationException and the scope rolls back.
                    paymentHistory.BeginDate = billHdr.BeginDate.Value;
                    paymentHistory.EndDate = billHdr.EndDate;
                    paymentHistory.TranID = tranID;
                    context.PaymentHistories.InsertOnSubmit(paymentHistory);

                    BillPrint billPrint = new BillPrint();
                    billPrint.BillHdrID = billHdr.BillHdrID;
                    billPrint.ReportBillType = Common.Configuration.ReportBillType;
                    billPrint.BillMarginTop = Common.Configuration.BillMarginTop;
                    billPrint.BillMarginLeft = Common.Configuration.BillMarginLeft;
                    billPrint.BillExtendMarginTop = Common.Configuration.BillExtendMarginTop;
                    billPrint.BillExtendMarginLeft = Common.Configuration.BillExtendMarginLeft;
                    context.BillPrints.InsertOnSubmit(billPrint);
                    // A single submit flushes the borrower change, the payment history and the
                    // print-layout row together.
                    context.SubmitChanges();

                    if (billGoods != null && billGoods.Count > 0)
                    {
                        // Each item's GoodsID is overwritten with its 1-based position, so three
                        // items get 1, 2 and 3 regardless of incoming values.
                        var dLineNumber = 1;
                        foreach (BillGoods item in billGoods)
                        {
                            // Resetting the key to 0 makes each item insert as a new row.
                            item.BillGoodsID = 0;
                            item.BillHdrID = billHdr.BillHdrID;
                            item.GoodsID = dLineNumber;
                            context.BillGoods.InsertOnSubmit(item);
                            // Submitting per item fills in BillGoodsID so its detail values can
                            // reference it before they are inserted.
                            context.SubmitChanges();
                            foreach (BillGoodsDetailValue subItem in item.DetailValues)
                            {
                                subItem.BillGoodsID = item.BillGoodsID;
                                subItem.BillHdrID = billHdr.BillHdrID;
                            }
                            context.BillGoodsDetailValues.InsertAllOnSubmit(item.DetailValues);
                            context.SubmitChanges();
                            dLineNumber++;
                        }
                    }

                    // Pictures are saved last through the same context, once the header ID is
                    // final.
                    SaveBillPicture(context, billHdr.BillHdrID, pictures);
                }
                scope.Complete();
            }
        }

        /// <summary>
        /// Creates a loan bill the same way as SetLoanBill but with fewer rows: it always advances
        /// the "F" invoice number, sets no TranID, IsMultiGoods or ContactStatus, and writes no
        /// print row, goods or pictures; a contract and its payment schedules are added only for
        /// LoanType "C".
        /// </summary>
        public static void SetGraphicLoan(BillHdr billHdr, Borrower borrower, BillContract billContract, List<PaymentSchedule> paymentSchedules = null)
        {
            using (var scope = new TransactionScope())
            {
                var context = new AxiomDataContext();
                var now = DateTime.Now;
                if (billHdr.BillHdrID == 0)
                {
                    SystemLogic.SetInvoiceNumberLoan("F");

                    billHdr.CreatedBy = Common.StartupInfo.CurrentUser.UserID;
                    billHdr.CreatedDate = now;
                    billHdr.ModifiedBy = Common.StartupInfo.CurrentUser.UserID;
                    billHdr.ModifiedDate = now;
                    billHdr.Status = "F";
                    billHdr.ContactNote = string.Empty;
                    billHdr.IsContact = 'N';
                    billHdr.BeginDate = billHdr.BillDate;
                    billHdr.BillMoneyLoss = Common.Configuration.BillMoneyLoss;
                    billHdr.GiveBillMoneyLoss = 0;

                    context.BillHdrs.InsertOnSubmit(billHdr);
                    context.SubmitChanges();

                    OtherTransaction otherTransaction = new OtherTransaction();
                    otherTransaction.Type = "F";
                    otherTransaction.Amount = billHdr.LoanAmount;
                    otherTransaction.BillDate = billHdr.BillDate;
                    otherTransaction.BillNo = SystemLogic.GetInvoiceNumberLoan1("F")[0];
                    otherTransaction.Note = String.Format("ปล่อย {0} ทะเบียน {1} ให้ {2}", billHdr.BillNo, billHdr.RegisterNo, borrower.Name);
                    otherTransaction.BillHdrID = billHdr.BillHdrID;
                    // These ledger entries carry no TranID, unlike those written by SetLoanBill.
                    SetTransaction(otherTransaction, false);

                    if (billHdr.GiveBillMoney > 0)
                    {
                        OtherTransaction otherTransactionGiveMoney = new OtherTransaction();
                        otherTransactionGiveMoney.Type = "M";
                        otherTransactionGiveMoney.Amount = billHdr.GiveBillMoney;
                        otherTransactionGiveMoney.BillDate = billHdr.BillDate;
                        otherTransactionGiveMoney.BillNo = SystemLogic.GetInvoiceNumberLoan1("F")[0];
                        otherTransactionGiveMoney.Note = String.Format("สินเชื่อ {0} หนังสือ", billHdr.BillNo);
                        otherTransactionGiveMoney.BillHdrID = billHdr.BillHdrID;
                        SetTransaction(otherTransactionGiveMoney, false);
                    }

                    SetLoanDailyAlert(otherTransaction.Type, billHdr.EndDate);

                    var list = context.Borrowers.Where(t => t.RegNo == borrower.RegNo).ToList();
                    if (list.Count > 0)
                    {
                        Borrower borrowerOld = list[0];
                        borrowerOld.Name = borrower.Name;
                        borrowerOld.LastName = borrower.LastName;
                        borrowerOld.FamilyName = borrower.FamilyName;
                        borrowerOld.Phone1 = borrower.Phone1;
                        borrowerOld.Phone2 = borrower.Phone2;
                        borrowerOld.Address = borrower.Address;
                        borrowerOld.ContactPerson = borrower.ContactPerson;
                        borrowerOld.ContactPhone = borrower.ContactPhone;
                        // IsActiveLoan is set to 1 rather than incremented, so a borrower with
                        // several open loans still shows 1 after this call.
                        borrowerOld.IsActiveLoan = 1;
                        borrowerOld.LastLoanDate = billHdr.BillDate;
                        borrowerOld.BeforeLoanCount += 1;
                        borrowerOld.ModifiedBy = Common.StartupInfo.CurrentUser.UserID;
                        borrowerOld.ModifiedDate = now;
                    }
                    else
                    {
                        // A new borrower keeps the FamilyName supplied by the caller, unlike in
                        // SetLoanBill.
                        borrower.BeforeLoanCount = 1;
                        borrower.CreatedBy = Common.StartupInfo.CurrentUser.UserID;
                        borrower.CreatedDate = now;
                        borrower.ModifiedBy = Common.StartupInfo.CurrentUser.UserID;
                        borrower.ModifiedDate = now;
                        borrower.DeadLoanCount = 0;
                        borrower.FirstLoanDate = now;
                        borrower.IsActiveLoan = 1;
                        borrower.LastLoanDate = now;
                        borrower.OverdueLoanCount = 0;

                        context.Borrowers.InsertOnSubmit(borrower);
                    }

                    // This history row sets no BillMoney and no TranID.
                    PaymentHistory payment = new PaymentHistory();
                    payment.BillHdrID = billHdr.BillHdrID;
                    payment.CreatedBy = Common.StartupInfo.CurrentUser.UserID;
                    payment.CreatedDate = now;
                    payment.HistoryDate = billHdr.BillDate;
                    payment.HistoryType = "F";
                    payment.PaymentAmount = billHdr.LoanAmount;
                    payment.PaymentInterestAmount = 0;
                    payment.BeginDate = billHdr.BeginDate.Value;
                    payment.EndDate = billHdr.EndDate;
                    context.PaymentHistories.InsertOnSubmit(payment);

                    // The literal comes first, so a null LoanType simply fails the test and no
                    // contract is written.
                    if ("C".Equals(billHdr.LoanType))
                    {
                        billContract.BillHdrID = billHdr.BillHdrID;
                        billContract.CreatedBy = Common.StartupInfo.CurrentUser.UserID;
                        billContract.CreatedDate = now;
                        context.BillContracts.InsertOnSubmit(billContract);
                        // The contract is submitted on its own so that BillContractID is filled in
                        // before the schedules reference it.
                        context.SubmitChanges();

                        // paymentSchedules defaults to null, and for a "C" loan a null list throws
                        // NullReferenceException here, which rolls the scope back.
                        foreach (PaymentSchedule item in paymentSchedules)
                        {
                            item.BillHdrID = billHdr.BillHdrID;
                            item.BillContractID = billContract.BillContractID;
                        }
                        context.PaymentSchedules.InsertAllOnSubmit(paymentSchedules);                        
                    }
                    // For loans other than "C", this is the only submit after the header's, and it
                    // flushes the borrower and payment history.
                    context.SubmitChanges();
                }
                scope.Complete();
            }
        }

        /// <summary>
        /// Compares only year, month and day, so any time of day on invDate matches; the result is
        /// true only when exactly one row exists for that date and its IsCloseDay is 'Y', and zero
        /// or duplicate rows give false.
        /// </summary>
        public static bool IsClosedDay(DateTime invDate)
        {
            var context = new AxiomDataContext();
            Table<DailyInfo> dailyInfo = context.DailyInfos;
            List<DailyInfo> dailyInfos = (from t in dailyInfo where t.DailyInfoID.Year == invDate.Year && t.DailyInfoID.Month == invDate.Month && t.DailyInfoID.Day == invDate.Day select t).ToList();
            return dailyInfos != null && dailyInfos.Count == 1 && dailyInfos[0].IsCloseDay == 'Y' ? true : false;
        }
    }
}
