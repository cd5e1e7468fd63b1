using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.BusinessLogic;
using Super.Account.Manager.Common;
using Super.Account.Manager.Data.Loan;
using Super.Account.Manager.Entity.Loan;
using Super.Account.Manager.Entity.Loan.Auto;
using Xunit;

namespace Super.Account.Manager.Tests
{
    /// <summary>Areas 4-6: paying, extending, adding to and closing loans (A5-A7), selling (A8), undoing (A10, A11), the day book routines (A12).</summary>
    public class PayTests
    {
        /// <summary>A reading context: no identity cache, so several history rows of one bill come back as they are.</summary>
        private static AxiomDataContext Db() => new AxiomDataContext { ObjectTrackingEnabled = false };

        private static LoanPaymentRequest Request(BillHdr bill, DateTime date, decimal give, decimal interest, bool completed = false) => new LoanPaymentRequest
        {
            BillHdrID = bill.BillHdrID, BillDate = date, GiveAmount = give, InterestAmount = interest, InterestDay = (date - bill.BillDate).Days,
            ExtendDay = 30, IsCompleted = completed, GoodsName = bill.GoodsName, Location = "Box 2",
        };

        private static void WithConfig(string id, string value, Action action)
        {
            var saved = Configuration.LoanConfigurations;
            Configuration.LoanConfigurations = saved.Where(c => c.ConfigurationID != id).Append(new LoanConfiguration { ConfigurationID = id, Value = value }).ToList();
            try { action(); }
            finally { Configuration.LoanConfigurations = saved; }
        }

        private static void CloseDay(DateTime date)
        {
            var db = new AxiomDataContext();
            db.DailyInfos.Single(d => d.DailyInfoID == date).IsCloseDay = 'Y';
            db.SubmitChanges();
        }

        [Fact]
        public void SetLoanPaymentExtendsAndPartPays()
        {
            var date = new DateTime(2024, 1, 5);
            var goods = new List<BillGoods>
            {
                new BillGoods { GoodsGroupID = 1, GoodsName = "Ring", GoodsQty = 1, Cost = 900, Status = "", SaleStatus = "", DetailValues = new List<BillGoodsDetailValue>() },
                new BillGoods { GoodsGroupID = 1, GoodsName = "Chain", GoodsQty = 1, Cost = 500, Status = "", SaleStatus = "", DetailValues = new List<BillGoodsDetailValue>() },
            };
            var bill = LoanTests.MakeLoan(date, 1000, goods: goods);
            var payDate = date.AddDays(10);
            var chain = LoanLogic.GetBillGoods(bill.BillHdrID).Where(g => g.GoodsName == "Chain").ToList();

            LoanLogic.SetLoanPayment(Request(bill, payDate, 200, 30), chain);

            var db = Db();
            var saved = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            Assert.Equal(("NotEnded", 200m, 30m, 1, 30, "Box 2"), (saved.Status, saved.GiveAmount, saved.InterestAmount, saved.ExtendCount, saved.LastExtendDay, saved.Location));
            Assert.Equal((payDate, payDate.AddDays(30), (DateTime?)null), (saved.BeginDate.Value, saved.EndDate, saved.FinishDate));

            var history = db.PaymentHistories.Single(h => h.BillHdrID == bill.BillHdrID && h.HistoryType == "GiveLoanPayment");
            Assert.Equal((200m, 30m, 24m), (history.PaymentAmount, history.PaymentInterestAmount, history.MustInterestAmount));   // 800 left at 3% a month
            var tranId = history.TranID;
            var snapshot = db.BillHdrHistories.Single(h => h.BillHdrID == bill.BillHdrID && h.TranID == tranId);
            Assert.Equal(("F", "GiveLoanPayment", 0m, bill.EndDate), (snapshot.Status, snapshot.HistoryStatus, snapshot.GiveAmount, snapshot.EndDate));
            var dtl = db.BillDtls.Single(d => d.BillHdrID == bill.BillHdrID);
            Assert.Equal((tranId, 200m, 30m, 30), (dtl.TranID, dtl.GiveAmount, dtl.InterestAmount, dtl.ExtendDay));
            Assert.Equal(new[] { ("GiveLoanPayment", 200m), ("InterestPayment", 30m) },
                db.OtherTransactions.Where(t => t.TranID == tranId).OrderBy(t => t.TransactionID).Select(t => new { t.Type, t.Amount }).AsEnumerable().Select(t => (t.Type, t.Amount)));
            Assert.Equal(new[] { ("Ring", ""), ("Chain", "Deleted") }, db.BillGoods.Where(g => g.BillHdrID == bill.BillHdrID).OrderBy(g => g.GoodsID).AsEnumerable().Select(g => (g.GoodsName, g.Status)));

            var borrower = LoanLogic.GetBorrowerInfo(bill.RegisterNo);   // recounted from the bills
            Assert.Equal((1, 1, 0, date), (borrower.BeforeLoanCount, borrower.IsActiveLoan, borrower.DeadLoanCount, borrower.FirstLoanDate));
        }

        [Fact]
        public void SetLoanPaymentClosesTheLoan()
        {
            var date = new DateTime(2024, 2, 6);
            var bill = LoanTests.MakeLoan(date, 1000);
            var payDate = date.AddDays(20);
            var request = Request(bill, payDate, 1000, -1, completed: true);   // -1: interest booked as nothing
            request.OtherPersonName = "Sister";

            LoanLogic.SetLoanPayment(request, null, isBillGive: false);

            var db = Db();
            var saved = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            Assert.Equal(("Ended", payDate, 20, 1000m, 0m, "Sister"), (saved.Status, saved.FinishDate.Value, saved.FinishDay.Value, saved.GiveAmount, saved.InterestAmount, saved.OtherPersonName));
            var history = db.PaymentHistories.Single(h => h.BillHdrID == bill.BillHdrID && h.HistoryType == "FinishLoan");
            Assert.Equal((1000m, 0m, 0m), (history.PaymentAmount, history.PaymentInterestAmount, history.MustInterestAmount));
            Assert.Equal("Ended", db.BillHdrHistories.Single(h => h.TranID == history.TranID).HistoryStatus);
            Assert.Equal(new[] { ("FinishLoan", 1000m), ("InterestPayment", 0m), ("BillMoneyLoss", 0m) },
                db.OtherTransactions.Where(t => t.TranID == history.TranID).OrderBy(t => t.TransactionID).AsEnumerable().Select(t => (t.Type, t.Amount)));
            Assert.Equal((1, 0), (LoanLogic.GetBorrowerInfo(bill.RegisterNo).BeforeLoanCount, LoanLogic.GetBorrowerInfo(bill.RegisterNo).IsActiveLoan));
        }

        [Fact]
        public void SetLoanPaymentAddsToTheLoanWithOrWithoutInterest()
        {
            var date = new DateTime(2024, 3, 7);
            var bill = LoanTests.MakeLoan(date, 1000);

            // With interest on the added loan (the default): a new term from the payment day, a payment row, the interest booked.
            LoanLogic.SetLoanPayment(Request(bill, date.AddDays(10), 500, 25), null, isAddedLoan: true);
            var db = Db();
            var saved = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            Assert.Equal(("NotEnded", 1500m, 25m, 1, date.AddDays(40)), (saved.Status, saved.LoanAmount, saved.InterestAmount, saved.ExtendCount, saved.EndDate));
            var history = db.PaymentHistories.Single(h => h.BillHdrID == bill.BillHdrID && h.HistoryType == "ExtraLoadPayment");
            Assert.Equal((500m, 25m, 45m), (history.PaymentAmount, history.PaymentInterestAmount, history.MustInterestAmount));   // 1500 at 3% a month
            Assert.Equal((0m, 30), (db.BillDtls.Single(d => d.BillHdrID == bill.BillHdrID).GiveAmount, db.BillDtls.Single(d => d.BillHdrID == bill.BillHdrID).ExtendDay));
            Assert.Equal(new[] { ("InterestPayment", 25m), ("AddLoanPayment", 500m) },
                db.OtherTransactions.Where(t => t.TranID == history.TranID).OrderBy(t => t.TransactionID).AsEnumerable().Select(t => (t.Type, t.Amount)));

            // Without (IsCalcRateAddedLoan "true" turns it off): only the loan grows, no bill detail.
            WithConfig("IsCalcRateAddedLoan", "true", () => LoanLogic.SetLoanPayment(Request(bill, date.AddDays(12), 100, 0), null, isAddedLoan: true));
            saved = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            Assert.Equal((1600m, 1, date.AddDays(40)), (saved.LoanAmount, saved.ExtendCount, saved.EndDate));
            history = db.PaymentHistories.Single(h => h.BillHdrID == bill.BillHdrID && h.HistoryType == "AddLoanPayment");
            Assert.Equal((100m, -1m, date.AddDays(12)), (history.PaymentAmount, history.PaymentInterestAmount, history.BeginDate));
            Assert.Equal("AddLoanPayment", db.BillHdrHistories.Single(h => h.TranID == history.TranID).HistoryStatus);
            Assert.Equal(1, db.BillDtls.Count(d => d.BillHdrID == bill.BillHdrID));
            Assert.Equal(100m, db.OtherTransactions.Single(t => t.TranID == history.TranID).Amount);
        }

        [Fact]
        public void SetLoanPaymentOnAClosedDayLeavesEverythingAsItWas()
        {
            var date = new DateTime(2024, 4, 8);
            var bill = LoanTests.MakeLoan(date, 1000);
            var payDate = date.AddDays(5);
            LoanLogic.SetTransaction(new OtherTransaction { Type = "IncomeOther", Amount = 1, BillDate = payDate, Note = "open the day" });
            CloseDay(payDate);
            var last02 = SystemLogic.GetInvoiceNumberLoan1("02")[0];

            var ex = Assert.Throws<Exception>(() => LoanLogic.SetLoanPayment(Request(bill, payDate, 100, 10), null));
            Assert.Contains("ปิดแล้ว", ex.Message);   // the day is closed: the first transaction refuses, after the bill detail was written

            var db = Db();
            var saved = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            Assert.Equal(("F", 0m, 0), (saved.Status, saved.GiveAmount, saved.ExtendCount));
            Assert.False(db.BillDtls.Any(d => d.BillHdrID == bill.BillHdrID));
            Assert.False(db.BillHdrHistories.Any(h => h.BillHdrID == bill.BillHdrID));
            Assert.Equal("F", db.PaymentHistories.Single(h => h.BillHdrID == bill.BillHdrID).HistoryType);
            Assert.Equal(last02, SystemLogic.GetInvoiceNumberLoan1("02")[0]);
        }

        [Fact]
        public void PaymentInfoExtendCountAndBillByIdAfterExtensions()
        {
            var date = new DateTime(2024, 5, 9);
            var bill = LoanTests.MakeLoan(date, 1000);
            var late = date.AddDays(40);   // ten days past the end date
            LoanLogic.SetLoanPayment(Request(bill, late, 0, 40), null);

            var info = Assert.Single(LoanLogic.GetLoanPaymentInfo(bill.BillHdrID, late, 100));
            Assert.Equal(("Gold", -100m, date, 40, 10), (info.GoodsGroupName, info.BillHdr.GiveAmount, info.BillHdr.BeginDate.Value, info.LoanDay, info.LossDay));
            WithConfig("RateOverDue", "false", () => Assert.Equal(30, LoanLogic.GetLoanPaymentInfo(bill.BillHdrID, late, 0)[0].LoanDay));   // interest stops at the end date
            Assert.Empty(LoanLogic.GetLoanPaymentInfo(-1, late, 0));

            // Rows since the loan or the last extension, up to a payment of principal.
            Assert.Equal(1, LoanLogic.GetLastExtendCount(bill.BillHdrID));
            LoanLogic.SetLoanPayment(Request(bill, late.AddDays(1), 0, 5), null);
            Assert.Equal(2, LoanLogic.GetLastExtendCount(bill.BillHdrID));
            LoanLogic.SetLoanPayment(Request(bill, late.AddDays(2), 100, 5), null);
            Assert.Equal(0, LoanLogic.GetLastExtendCount(bill.BillHdrID));

            var byBill = LoanLogic.GetBillHdrByID(bill.BillHdrID);
            Assert.Equal((bill.BillNo, "Bat", null), (byBill.BillHdr.BillNo, byBill.Borrower.Name, byBill.BillDtl));
            var dtlId = Db().BillDtls.Where(d => d.BillHdrID == bill.BillHdrID).Max(d => d.BillDtlID);
            var byDtl = LoanLogic.GetBillHdrByID(dtlId, false);
            Assert.Equal((100m, bill.BillHdrID, bill.RegisterNo), (byDtl.BillDtl.GiveAmount, byDtl.BillHdr.BillHdrID, byDtl.Borrower.RegNo));
        }

        [Fact]
        public void SetLoanPaymentEditCorrectsTheLastPayment()
        {
            var date = new DateTime(2024, 6, 10);
            var bill = LoanTests.MakeLoan(date, 1000);
            var payDate = date.AddDays(10);
            LoanLogic.SetLoanPayment(Request(bill, payDate, 200, 30), null);
            var current = Db().PaymentHistories.Single(h => h.BillHdrID == bill.BillHdrID && h.HistoryType == "GiveLoanPayment");

            LoanLogic.SetLoanPaymentEdit(Request(bill, payDate, 250, 40), current);

            var db = Db();
            var saved = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            Assert.Equal(("진행", 250m, 40m, payDate.AddDays(30)), (saved.Status, saved.GiveAmount, saved.InterestAmount, saved.EndDate));
            var dtl = db.BillDtls.Single(d => d.BillHdrID == bill.BillHdrID);
            Assert.Equal((250m, 40m), (dtl.GiveAmount, dtl.InterestAmount));
            Assert.Equal(new[] { ("연장", 250m), ("이자수입", 40m) },
                db.OtherTransactions.Where(t => t.BillHdrID == bill.BillHdrID && t.BillDate == payDate).OrderBy(t => t.TransactionID).AsEnumerable().Select(t => (t.Type, t.Amount)));
            var history = db.PaymentHistories.Where(h => h.BillHdrID == bill.BillHdrID).OrderBy(h => h.PaymentHistoryID).ToList();
            Assert.Equal(new[] { "F", "연장" }, history.Select(h => h.HistoryType));
            Assert.Equal((250m, 40m, 22.5m), (history[1].PaymentAmount, history[1].PaymentInterestAmount, history[1].MustInterestAmount));   // 750 left at 0.1% a day, 30 days
        }
    }
}
