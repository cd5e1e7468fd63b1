/*
 * Drives LoanLogic's payment, sale, undo and day-book routines against the test database, then
 * checks the stored rows. Most tests build their own bill with LoanTests.MakeLoan or
 * MakeGraphicLoan, call one or more LoanLogic methods, and read the results back through Db().
 * Db() is a non-tracking context, so it sees rows as stored rather than as cached. Each test uses
 * fixed dates of its own so its DailyInfo rows and counters stay apart from other tests; a few are
 * dated today. WithConfig and WhileTodayClosed change shared state (the configuration list,
 * today's close flag) and put it back in finally blocks, so a failing assertion leaves no trace
 * for later tests.
 */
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
    /// <summary>Paying, extending, adding to and closing loans, selling, undoing, the day book routines.</summary>
    public class PayTests
    {
        /// <summary>A reading context: no identity cache, so several history rows of one bill come back as they are.</summary>
        private static AxiomDataContext Db() => new AxiomDataContext { ObjectTrackingEnabled = false };

        /// <summary>
        /// InterestDay counts the days from the bill date to the payment date, so a payment ten
        /// days after the bill gives 10. ExtendDay is fixed at 30, which is why the extended
        /// EndDate assertions below add 30 to the payment date, and "Box 2" is the location checked
        /// after a part-payment.
        /// </summary>
        internal static LoanPaymentRequest Request(BillHdr bill, DateTime date, decimal give, decimal interest, bool completed = false) => new LoanPaymentRequest
        {
            BillHdrID = bill.BillHdrID, BillDate = date, GiveAmount = give, InterestAmount = interest, InterestDay = (date - bill.BillDate).Days,
            ExtendDay = 30, IsCompleted = completed, GoodsName = bill.GoodsName, Location = "Box 2",
        };

        /// <summary>
        /// Removes any configuration entry with this ConfigurationID, appends one holding the given
        /// value, runs the action, and restores the saved list even if the action or an assertion
        /// inside it throws.
        /// </summary>
        private static void WithConfig(string id, string value, Action action)
        {
            // The saved reference is what gets put back. This works because the next line builds a
            // new list instead of changing the one held here.
            var saved = Configuration.LoanConfigurations;
            // Dropping the existing entry first leaves one entry for the id, so a lookup by
            // ConfigurationID sees only the test value.
            Configuration.LoanConfigurations = saved.Where(c => c.ConfigurationID != id).Append(new LoanConfiguration { ConfigurationID = id, Value = value }).ToList();
            try { action(); }
            finally { Configuration.LoanConfigurations = saved; }
        }

        /// <summary>
        /// Flips IsCloseDay on the DailyInfo row keyed by that date. Single throws if the date has
        /// no row yet, so the day needs a booking before this is called.
        /// </summary>
        private static void CloseDay(DateTime date, char closed = 'Y')
        {
            // A tracking context, unlike Db(), because the change has to be submitted.
            var db = new AxiomDataContext();
            db.DailyInfos.Single(d => d.DailyInfoID == date).IsCloseDay = closed;
            db.SubmitChanges();
        }

        /// <summary>Runs with today closed (payments dated today are booked on it), then opens it again for the other tests.</summary>
        private static void WhileTodayClosed(Action action)
        {
            // Closes today's row, so any loan or payment dated today meets a closed day.
            CloseDay(DateTime.Today);
            // Reopening in finally matters because several tests book on today and would otherwise
            // fail on a closed day.
            try { action(); }
            finally { CloseDay(DateTime.Today, 'N'); }
        }

        /// <summary>An instalment loan of three monthly payments of 400 + 36 interest, made through SetGraphicLoan.</summary>
        internal static BillHdr MakeGraphicLoan(DateTime date)
        {
            // Logs in before the loan is written.
            TestDb.LogIn();
            // A 90-day loan of 1200 at a MonthRate of 3, with an end date 90 days after the bill
            // date.
            var bill = new BillHdr
            {
                BillNo = LoanTests.Unique(), BillDate = date, RegisterNo = "RG" + LoanTests.Unique(), LoanDay = 90, GoodsGroupID = 3, GoodsName = "Car", GoodsQty = 1,
                Cost = 5000, EndDate = date.AddDays(90), LoanAmount = 1200, MonthRate = 3, LostDayRate = 0.5m, WaitDay = 5, CalcType = "1", LoanType = "C", RateCalcType = "M",
            };
            // Three months, paid monthly, with no bank calculation and no rounding of amounts.
            var contract = new BillContract { ContractDate = date, LoanAmount = 1200, DurationMonth = 3, PaymentFrequency = "M", RateDay = "1", IsBankCalculation = "N", IsAmountRound = "N" };
            // Schedule rows fall 30, 60 and 90 days after the loan: 400 of principal plus 36 of
            // interest (3 of every 100 of the 1200), 436 in all. All start with status "N", which
            // later tests see change to "2" when paid and "1" when the loan is closed.
            var schedules = Enumerable.Range(1, 3).Select(i => new PaymentSchedule
                { ScheduleDate = date.AddDays(30 * i), LoanDay = 30, LoanAmount = 1200, GiveLoanAmount = 400, RateLoanAmount = 36, TotalAmount = 436, Status = "N" }).ToList();
            // Puts 1200 of income on the loan's day before the loan is made.
            LoanTests.Income(date, 1200);
            // SetGraphicLoan writes the bill, the borrower, the contract and the schedule rows
            // together.
            LoanLogic.SetGraphicLoan(bill, new Borrower { RegNo = bill.RegisterNo, Name = "Tuya", LastName = "Bold" }, contract, schedules);
            return bill;
        }

        /// <summary>
        /// Returns each transaction of a TranID as (Type, Amount) in TransactionID order, so
        /// assertions check the order of booking as well as the amounts. AsEnumerable moves the
        /// tuple building into memory, since a tuple literal cannot appear in a query expression
        /// tree.
        /// </summary>
        private static List<(string, decimal)> Transactions(int tranId) =>
            Db().OtherTransactions.Where(t => t.TranID == tranId).OrderBy(t => t.TransactionID).AsEnumerable().Select(t => (t.Type, t.Amount)).ToList();

        /// <summary>
        /// Returns null when the day has no row, which the ?. in the sale test and the last
        /// assertion of SetReCloseClosesAndReopensADay rely on. Taking .Date drops any time of day
        /// from the key.
        /// </summary>
        private static DailyInfo Day(DateTime date) => Db().DailyInfos.SingleOrDefault(d => d.DailyInfoID == date.Date);

        /// <summary>
        /// Books an other-cash transaction with the first number from the "02" invoice series as
        /// its BillNo. The returned object carries the TransactionID that SetTransaction assigned.
        /// </summary>
        private static OtherTransaction Book(DateTime date, string type, decimal amount)
        {
            var t = new OtherTransaction { Type = type, Amount = amount, BillDate = date, BillNo = SystemLogic.GetInvoiceNumberLoan1("02")[0], Note = type };
            LoanLogic.SetTransaction(t);
            return t;
        }

        [Fact]
        public void SetLoanPaymentExtendsAndPartPays()
        {
            // A fixed date, so this loan's day rows are its own.
            var date = new DateTime(2040, 1, 5);
            var goods = new List<BillGoods>
            {
                new BillGoods { GoodsGroupID = 1, GoodsName = "Ring", GoodsQty = 1, Cost = 900, Status = "", SaleStatus = "", DetailValues = new List<BillGoodsDetailValue>() },
                new BillGoods { GoodsGroupID = 1, GoodsName = "Chain", GoodsQty = 1, Cost = 500, Status = "", SaleStatus = "", DetailValues = new List<BillGoodsDetailValue>() },
            };
            // A loan of 1000 pledged on two items, worth 900 and 500.
            var bill = LoanTests.MakeLoan(date, 1000, goods: goods);
            var payDate = date.AddDays(10);
            // The items passed to SetLoanPayment are the ones taken off the bill with the payment.
            var chain = LoanLogic.GetBillGoods(bill.BillHdrID).Where(g => g.GoodsName == "Chain").ToList();

            // 200 of principal and 30 of interest, ten days after the loan.
            LoanLogic.SetLoanPayment(Request(bill, payDate, 200, 30), chain);

            var db = Db();
            var saved = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            // One extension so far, with LastExtendDay taken from the request's ExtendDay of 30.
            Assert.Equal(("NotEnded", 200m, 30m, 1, 30, "Box 2"), (saved.Status, saved.GiveAmount, saved.InterestAmount, saved.ExtendCount, saved.LastExtendDay, saved.Location));
            // The term restarts on the payment day and ends 30 days later; FinishDate stays null
            // because the request is not a completed one.
            Assert.Equal((payDate, payDate.AddDays(30), (DateTime?)null), (saved.BeginDate.Value, saved.EndDate, saved.FinishDate));

            var history = db.PaymentHistories.Single(h => h.BillHdrID == bill.BillHdrID && h.HistoryType == "GiveLoanPayment");
            // MustInterestAmount is the interest due on what remains: 1000 − 200 = 800, and 3% of
            // 800 is 24.
            Assert.Equal((200m, 30m, 24m), (history.PaymentAmount, history.PaymentInterestAmount, history.MustInterestAmount));   // 800 left at 3% a month
            var tranId = history.TranID;
            // The header history row keyed by the payment's TranID holds the bill as it was before
            // the payment: status "F", nothing given, the old end date.
            var snapshot = db.BillHdrHistories.Single(h => h.BillHdrID == bill.BillHdrID && h.TranID == tranId);
            Assert.Equal(("F", "GiveLoanPayment", 0m, bill.EndDate), (snapshot.Status, snapshot.HistoryStatus, snapshot.GiveAmount, snapshot.EndDate));
            var dtl = db.BillDtls.Single(d => d.BillHdrID == bill.BillHdrID);
            // The bill detail row carries the same TranID, which is how the undo tests find every
            // row of one action.
            Assert.Equal((tranId, 200m, 30m, 30), (dtl.TranID, dtl.GiveAmount, dtl.InterestAmount, dtl.ExtendDay));
            Assert.Equal(new[] { ("GiveLoanPayment", 200m), ("InterestPayment", 30m) }, Transactions(tranId));
            Assert.All(Db().OtherTransactions.Where(t => t.TranID == tranId), t => Assert.Equal(DateTime.Today, t.BillDate.Date));   // dated after today: booked today
            // GetBillGoods leaves out goods with status "Deleted", while the table still holds
            // both rows, as the next assertion shows.
            Assert.Equal(new[] { "Ring" }, LoanLogic.GetBillGoods(bill.BillHdrID).Select(g => g.GoodsName));   // the removed item no longer listed
            Assert.Equal(new[] { ("Ring", ""), ("Chain", "Deleted") }, db.BillGoods.Where(g => g.BillHdrID == bill.BillHdrID).OrderBy(g => g.GoodsID).AsEnumerable().Select(g => (g.GoodsName, g.Status)));

            var borrower = LoanLogic.GetBorrowerInfo(bill.RegisterNo);   // recounted from the bills
            // The counts are rebuilt from the borrower's bills: one loan so far, still active, and
            // the first loan date is this loan's date.
            Assert.Equal((1, 1, 0, date), (borrower.BeforeLoanCount, borrower.IsActiveLoan, borrower.DeadLoanCount, borrower.FirstLoanDate));
        }

        [Fact]
        public void SetLoanPaymentClosesTheLoan()
        {
            var date = new DateTime(2040, 2, 6);
            var bill = LoanTests.MakeLoan(date, 1000);
            var payDate = date.AddDays(20);
            // The whole 1000 returned twenty days in, with no interest charged.
            var request = Request(bill, payDate, 1000, -1, completed: true);   // -1: interest booked as nothing
            request.OtherPersonName = "Sister";

            // isBillGive false: the bill money is not collected with this payment.
            LoanLogic.SetLoanPayment(request, null, isBillGive: false);

            var db = Db();
            var saved = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            // FinishDay is the 20 days from the bill date to the payment date; OtherPersonName
            // records who came to pay.
            Assert.Equal(("Ended", payDate, 20, 1000m, 0m, "Sister"), (saved.Status, saved.FinishDate.Value, saved.FinishDay.Value, saved.GiveAmount, saved.InterestAmount, saved.OtherPersonName));
            var history = db.PaymentHistories.Single(h => h.BillHdrID == bill.BillHdrID && h.HistoryType == "FinishLoan");
            Assert.Equal((1000m, 0m, 0m), (history.PaymentAmount, history.PaymentInterestAmount, history.MustInterestAmount));
            Assert.Equal("Ended", db.BillHdrHistories.Single(h => h.TranID == history.TranID).HistoryStatus);
            // Closing books three rows, including zero-amount interest and bill-money-loss rows.
            Assert.Equal(new[] { ("FinishLoan", 1000m), ("InterestPayment", 0m), ("BillMoneyLoss", 0m) }, Transactions(history.TranID));
            // The borrower keeps the loan in the before-count but no longer has it as active.
            Assert.Equal((1, 0), (LoanLogic.GetBorrowerInfo(bill.RegisterNo).BeforeLoanCount, LoanLogic.GetBorrowerInfo(bill.RegisterNo).IsActiveLoan));
        }

        [Fact]
        public void SetLoanPaymentAddsToTheLoanWithOrWithoutInterest()
        {
            var date = new DateTime(2040, 3, 7);
            var bill = LoanTests.MakeLoan(date, 1000);

            // With interest on the added loan (the default): a new term from the payment day, a payment row, the interest booked.
            LoanLogic.SetLoanPayment(Request(bill, date.AddDays(10), 500, 25), null, isAddedLoan: true);
            var db = Db();
            var saved = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            // The loan grows from 1000 to 1500, and the new term runs 30 days from the payment on
            // day 10, ending on day 40.
            Assert.Equal(("NotEnded", 1500m, 25m, 1, date.AddDays(40)), (saved.Status, saved.LoanAmount, saved.InterestAmount, saved.ExtendCount, saved.EndDate));
            var history = db.PaymentHistories.Single(h => h.BillHdrID == bill.BillHdrID && h.HistoryType == "ExtraLoadPayment");
            // 3% of 1500 is 45.
            Assert.Equal((500m, 25m, 45m), (history.PaymentAmount, history.PaymentInterestAmount, history.MustInterestAmount));   // 1500 at 3% a month
            var dtl = db.BillDtls.Single(d => d.BillHdrID == bill.BillHdrID);
            // Added money is not repaid principal, so the detail row's GiveAmount stays 0.
            Assert.Equal((0m, 30), (dtl.GiveAmount, dtl.ExtendDay));
            Assert.Equal(new[] { ("InterestPayment", 25m), ("AddLoanPayment", 500m) }, Transactions(history.TranID));

            // Without (IsCalcRateAddedLoan "true" turns it off): only the loan grows, no bill detail.
            WithConfig("IsCalcRateAddedLoan", "true", () => LoanLogic.SetLoanPayment(Request(bill, date.AddDays(12), 100, 0), null, isAddedLoan: true));
            saved = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            // 1500 + 100 = 1600, while the extension count and the end date are left as the first
            // addition set them.
            Assert.Equal((1600m, 1, date.AddDays(40)), (saved.LoanAmount, saved.ExtendCount, saved.EndDate));
            history = db.PaymentHistories.Single(h => h.BillHdrID == bill.BillHdrID && h.HistoryType == "AddLoanPayment");
            // PaymentInterestAmount −1 marks an addition with no interest, and BeginDate is the
            // day of the addition.
            Assert.Equal((100m, -1m, date.AddDays(12)), (history.PaymentAmount, history.PaymentInterestAmount, history.BeginDate));
            Assert.Equal("AddLoanPayment", db.BillHdrHistories.Single(h => h.TranID == history.TranID).HistoryStatus);
            // The one detail row is the first addition's: the one without interest writes none.
            Assert.Equal(1, db.BillDtls.Count(d => d.BillHdrID == bill.BillHdrID));
            // One transaction, for the added 100 alone.
            Assert.Equal(100m, db.OtherTransactions.Single(t => t.TranID == history.TranID).Amount);
        }

        [Fact]
        public void SetLoanPaymentOnAClosedDayLeavesEverythingAsItWas()
        {
            // Dated today, because WhileTodayClosed closes today's row.
            var bill = LoanTests.MakeLoan(DateTime.Today, 1000);
            // The last "02" invoice number, kept to show later that the failed payment used none
            // up.
            var last02 = SystemLogic.GetInvoiceNumberLoan1("02")[0];

            // The day is closed: the first transaction refuses, after the bill detail was written.
            WhileTodayClosed(() => Assert.Contains("ปิดแล้ว", Assert.Throws<Exception>(() => LoanLogic.SetLoanPayment(Request(bill, DateTime.Today, 100, 10), null)).Message));

            var db = Db();
            var saved = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            // Status, given amount and extension count are as MakeLoan left them.
            Assert.Equal(("F", 0m, 0), (saved.Status, saved.GiveAmount, saved.ExtendCount));
            Assert.False(db.BillDtls.Any(d => d.BillHdrID == bill.BillHdrID));
            Assert.False(db.BillHdrHistories.Any(h => h.BillHdrID == bill.BillHdrID));
            // Only the payment row written when the loan was made remains.
            Assert.Equal("F", db.PaymentHistories.Single(h => h.BillHdrID == bill.BillHdrID).HistoryType);
            // The invoice counter did not move, so the failed transaction's number was rolled back
            // too.
            Assert.Equal(last02, SystemLogic.GetInvoiceNumberLoan1("02")[0]);
        }

        [Fact]
        public void PaymentInfoExtendCountAndBillByIdAfterExtensions()
        {
            var date = new DateTime(2040, 5, 9);
            var bill = LoanTests.MakeLoan(date, 1000);
            var late = date.AddDays(40);   // ten days past the end date
            // An interest-only extension of 40, paid forty days after the loan.
            LoanLogic.SetLoanPayment(Request(bill, late, 0, 40), null);

            var info = Assert.Single(LoanLogic.GetLoanPaymentInfo(bill.BillHdrID, late, 100));
            // The third argument comes back negated as the bill's GiveAmount (100 gives −100).
            // LoanDay counts the 40 days since BeginDate, and LossDay the 10 past the end date.
            Assert.Equal(("Gold", -100m, date, 40, 10), (info.GoodsGroupName, info.BillHdr.GiveAmount, info.BillHdr.BeginDate.Value, info.LoanDay, info.LossDay));
            WithConfig("RateOverDue", "false", () => Assert.Equal(30, LoanLogic.GetLoanPaymentInfo(bill.BillHdrID, late, 0)[0].LoanDay));   // interest stops at the end date
            // An unknown BillHdrID yields an empty list rather than an exception.
            Assert.Empty(LoanLogic.GetLoanPaymentInfo(-1, late, 0));
            var loanDay = LoanLogic.GetLoanPaymentInfo(bill.BillHdrID, date, 0)[0];   // nothing before the loan day: the loan's own period
            Assert.Equal((date, 0, 0), (loanDay.BillHdr.BeginDate.Value, loanDay.LoanDay, loanDay.LossDay));

            // Rows since the loan or the last extension, up to a payment of principal.
            Assert.Equal(1, LoanLogic.GetLastExtendCount(bill.BillHdrID));
            LoanLogic.SetLoanPayment(Request(bill, late.AddDays(1), 0, 5), null);
            // A second interest-only extension raises the count to 2.
            Assert.Equal(2, LoanLogic.GetLastExtendCount(bill.BillHdrID));
            LoanLogic.SetLoanPayment(Request(bill, late.AddDays(2), 100, 5), null);
            // A payment of 100 of principal ends the run, so the count falls to 0.
            Assert.Equal(0, LoanLogic.GetLastExtendCount(bill.BillHdrID));

            var byBill = LoanLogic.GetBillHdrByID(bill.BillHdrID);
            // Looked up by header id, the result carries no detail row.
            Assert.Equal((bill.BillNo, "Bat", null), (byBill.BillHdr.BillNo, byBill.Borrower.Name, byBill.BillDtl));
            // The highest BillDtlID belongs to the latest payment, the one with 100 of principal.
            var dtlId = Db().BillDtls.Where(d => d.BillHdrID == bill.BillHdrID).Max(d => d.BillDtlID);
            // With false, the id is taken as a BillDtlID, and the header and borrower are reached
            // through that detail.
            var byDtl = LoanLogic.GetBillHdrByID(dtlId, false);
            Assert.Equal((100m, bill.BillHdrID, bill.RegisterNo), (byDtl.BillDtl.GiveAmount, byDtl.BillHdr.BillHdrID, byDtl.Borrower.RegNo));
        }

        [Fact]
        public void SetLoanPaymentEditReplacesThePaymentItCorrects()
        {
            var payDate = DateTime.Today;
            // Dated today: the edit and the undo below both work on today's DailyInfo row.
            var bill = LoanTests.MakeLoan(payDate, 1000, set: (b, _) => b.BillMoney = 50);   // its bill money not paid yet
            var db = new AxiomDataContext();
            db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID).BillMoneyLoss = 5;   // the bill form's loss price
            db.SubmitChanges();
            // Recounts today's book, so the cash read next is a settled starting point for the
            // differences asserted below.
            LoanLogic.CalcProcedure(payDate);
            var cash = Day(payDate).CashAmount;
            // The payment to be corrected: 200 of principal and 30 of interest.
            LoanLogic.SetLoanPayment(Request(bill, payDate, 200, 30), null);
            var current = Db().PaymentHistories.Single(h => h.BillHdrID == bill.BillHdrID && h.HistoryType == "GiveLoanPayment");
            // True when GetLoanList shows the bill on that day under the given status code.
            bool Listed(string status) => LoanLogic.GetLoanList(null, null, payDate, payDate, null, 0, status).Any(r => r.BillHdrID == bill.BillHdrID);

            // A part-payment corrected, then corrected again to close the loan: each replaces the rows of the one before, under its TranID.
            LoanLogic.SetLoanPaymentEdit(Request(bill, payDate, 250, 40), current);
            var saved = Db().BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            // The bill-money fields stay 0: the edit does not collect the unpaid bill money.
            Assert.Equal(("NotEnded", 250m, 40m, payDate.AddDays(30), 0m, 0m), (saved.Status, saved.GiveAmount, saved.InterestAmount, saved.EndDate, saved.GiveBillMoney, saved.GiveBillMoneyLoss));
            Assert.Equal(new[] { ("GiveLoanPayment", 250m), ("InterestPayment", 40m) }, Transactions(current.TranID));
            // The cash rises by 250 + 40 = 290, not by 290 + 230, so the first payment's money was
            // taken out when it was replaced.
            Assert.Equal(cash + 290, Day(payDate).CashAmount);
            var edited = Db().PaymentHistories.Single(h => h.TranID == current.TranID);
            // 1000 − 250 leaves 750, and 750 × 0.001 × 30 gives 22.5.
            Assert.Equal(("GiveLoanPayment", 22.5m), (edited.HistoryType, edited.MustInterestAmount));   // 750 left at 0.1% a day, 30 days

            // Corrected again, this time as a closing payment of 1000 and 45, built on the row
            // written by the first edit.
            LoanLogic.SetLoanPaymentEdit(Request(bill, payDate, 1000, 45, true), edited);
            // The closing transaction types replace the part-payment ones under the same TranID.
            Assert.Equal(new[] { ("FinishLoan", 1000m), ("InterestPayment", 45m) }, Transactions(current.TranID));
            // 1000 + 45 = 1045 above the starting cash, with none of the earlier 290 left.
            Assert.Equal(cash + 1045, Day(payDate).CashAmount);
            // After the closing edit the bill is listed as closed and no longer as open.
            Assert.Equal((true, false), (Listed("Lclosed"), Listed("L1")));
            Assert.Contains("F", Db().OtherTransactions.Where(t => t.BillHdrID == bill.BillHdrID).Select(t => t.Type));   // the loan's own row of that day stays

            // Undoing the corrected payment: the loan as it was before that payment, its money out of the day.
            LoanLogic.DeleteBillHistory(bill.BillHdrID, current.TranID);
            saved = Db().BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            Assert.Equal(("F", 0m, 0m), (saved.Status, saved.GiveAmount, saved.InterestAmount));
            Assert.Empty(Transactions(current.TranID));
            Assert.False(Db().PaymentHistories.Any(h => h.TranID == current.TranID) || Db().BillDtls.Any(d => d.TranID == current.TranID));
            // The day's cash is back to the value read before the first payment.
            Assert.Equal(cash, Day(payDate).CashAmount);
        }

        [Fact]
        public void SetGraphicLoanPaymentPostsInstalmentsAndSetClosePaymentCloses()
        {
            var date = new DateTime(2040, 7, 1);
            var bill = MakeGraphicLoan(date);
            var due = date.AddDays(30);

            // The first instalment as the payment grid offers it, paid with 10 more, kept for the next one.
            var first = LoanLogic.GetGraphicLoanDtl(bill.BillHdrID, bill.RegisterNo, due).GraphicPayments.First(p => p.GraphicPaymentID == 0);
            // 400 + 36 = 436 due, plus 10 paid on top.
            first.PaymentDate = due; first.GiveLoanAmount = 400; first.RateLoanAmount = 36; first.TotalAmount = 436; first.MorePaymentAmount = 10;
            // The fifth argument is the surplus from earlier payments to use; none exists yet.
            LoanLogic.SetGraphicLoanPayment(bill.BillHdrID, due, due.AddDays(30), new List<GraphicPayment> { first }, 0, false);

            var db = Db();
            var saved = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            // BeginDate moves to the due date, and EndDate to the next due date passed in.
            Assert.Equal((400m, 36m, due, due.AddDays(30)), (saved.GiveAmount, saved.InterestAmount, saved.BeginDate.Value, saved.EndDate));   // amounts paid
            // 1200 − 400 leaves 800.
            Assert.Equal(800m, LoanLogic.GetLoanAmount(bill.BillHdrID));
            // Only the first schedule row is marked paid.
            Assert.Equal(new[] { "2", "N", "N" }, db.PaymentSchedules.Where(p => p.BillHdrID == bill.BillHdrID).OrderBy(p => p.ScheduleDate).Select(p => p.Status));
            var paid = db.GraphicPayments.Single(g => g.BillHdrID == bill.BillHdrID);
            // Interest, principal and the 10 surplus are booked as separate transactions in that
            // order.
            Assert.Equal(new[] { (Constants.LOAN_RETURN_RATE, 36m), (Constants.LOAN_PAY, 400m), (Constants.LOAN_PREPAY, 10m) }, Transactions(paid.TranID));
            var history = db.PaymentHistories.Single(h => h.TranID == paid.TranID);
            Assert.Equal((Constants.LOAN_PAY, 400m, 36m), (history.HistoryType, history.PaymentAmount, history.PaymentInterestAmount));
            Assert.Equal(history.PaymentHistoryID, LoanLogic.GetLoanPaymentHistoryClose(bill.BillHdrID).PaymentHistoryID);
            // The day shows 400 of principal and 46 of other income (36 interest + 10 surplus),
            // 446 in all.
            Assert.Equal((400m, 46m, 446m), (Day(due).PaidLoanAmount, Day(due).OtherIncomeAmount, LoanLogic.GetDailyInfoClose(due).TotalIncome));   // the instalment's money in the day
            // The header history row holds the bill as it was before the instalment.
            Assert.Equal(("F", Constants.LOAN_PAY), (db.BillHdrHistories.Single(h => h.TranID == paid.TranID).Status, db.BillHdrHistories.Single(h => h.TranID == paid.TranID).HistoryStatus));

            // The second, short by 10, with the 10 paid before: the schedule stays open.
            var second = LoanLogic.GetGraphicLoanDtl(bill.BillHdrID, bill.RegisterNo, due.AddDays(30)).GraphicPayments.First(p => p.GraphicPaymentID == 0);
            // 390 of principal, 10 short of the 400 due.
            second.PaymentDate = due.AddDays(30); second.GiveLoanAmount = 390; second.RateLoanAmount = 36; second.TotalAmount = 426;
            // The 10 surplus of the first instalment is passed in to cover the shortfall.
            LoanLogic.SetGraphicLoanPayment(bill.BillHdrID, due.AddDays(30), due.AddDays(60), new List<GraphicPayment> { second }, 10, false);
            var next = db.GraphicPayments.Single(g => g.BillHdrID == bill.BillHdrID && g.TranID != paid.TranID);
            // −10 records the surplus as used up.
            Assert.Equal(-10m, next.MorePaymentAmount);
            Assert.Equal((Constants.LOAN_PREPAY_USED, 10m), Transactions(next.TranID).Last());
            Assert.Equal((390m, 36m), (Day(due.AddDays(30)).PaidLoanAmount, Day(due.AddDays(30)).OtherIncomeAmount));   // the 10 paid before is no new cash
            // The second row stays "N" even though 390 and the 10 surplus make 400.
            Assert.Equal(new[] { "2", "N", "N" }, db.PaymentSchedules.Where(p => p.BillHdrID == bill.BillHdrID).OrderBy(p => p.ScheduleDate).Select(p => p.Status));
            // The principal left is 800 − 390 = 410; the surplus does not lower it.
            Assert.Equal(410m, LoanLogic.GetLoanAmount(bill.BillHdrID));

            // Paying off the 410 left: the loan ends, its open schedule rows are closed, the first of them is the payment's due row.
            var close = date.AddDays(75);
            // A total of 456 = 410 principal + 36 interest + 10, on day 75 of the loan.
            LoanLogic.SetClosePayment(bill.BillHdrID, 0, close, 456, 410, 36, 10, 75);
            saved = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            // GiveAmount reaches 1200 = 400 + 390 + 410, CloseMoney is the 410 paid off, and
            // FinishDay is 75.
            Assert.Equal(("Ended", 1200m, 410m, close, 75), (saved.Status, saved.GiveAmount, saved.CloseMoney, saved.FinishDate.Value, saved.FinishDay.Value));
            // The paid first row keeps "2", and both rows still open become "1".
            Assert.Equal(new[] { "2", "1", "1" }, db.PaymentSchedules.Where(p => p.BillHdrID == bill.BillHdrID).OrderBy(p => p.ScheduleDate).Select(p => p.Status));
            var closing = db.GraphicPayments.Where(g => g.BillHdrID == bill.BillHdrID).OrderByDescending(g => g.GraphicPaymentID).First();
            // The closing row's due date is the second schedule row's (60 days in), the first row
            // still open.
            Assert.Equal((date.AddDays(60), 456m, -10m), (closing.MustPaymentDate, closing.TotalAmount, closing.MorePaymentAmount));
            // Interest, principal and the 10 are booked under the closing row's TranID.
            Assert.Equal(new[] { ("PIS", 36m), ("AP", 410m), ("AFT", 10m) }, Transactions(closing.TranID));
            // As with the first instalment, other income is 36 + 10 = 46, and the total is 456.
            Assert.Equal((410m, 46m, 456m), (Day(close).PaidLoanAmount, Day(close).OtherIncomeAmount, LoanLogic.GetDailyInfoClose(close).TotalIncome));
            Assert.Equal((410m, 36m), (db.PaymentHistories.Single(h => h.TranID == closing.TranID && h.HistoryType == "Portföy Kapama").PaymentAmount,
                db.PaymentHistories.Single(h => h.TranID == closing.TranID).PaymentInterestAmount));
            Assert.Equal("Portföy Kapatma", db.BillHdrHistories.Single(h => h.TranID == closing.TranID).HistoryStatus);
            var dtl = LoanLogic.GetGraphicLoanDtl(bill.BillHdrID, bill.RegisterNo, close.AddDays(30));   // nothing left to pay, however late
            // With no balance left, the grid offers no new row with GraphicPaymentID 0 and lists
            // only the three stored payments.
            Assert.Equal((0m, 3), (dtl.BalanceAmount, dtl.GraphicPayments.Count));
            Assert.All(dtl.GraphicPayments, p => Assert.NotEqual(0, p.GraphicPaymentID));
            Assert.Equal(0m, LoanLogic.GetLoanAmount(bill.BillHdrID));
            // The borrower counts are recounted before reading them.
            LoanLogic.CalcBorrowerInfo(new AxiomDataContext(), bill.RegisterNo);
            Assert.Equal(0, LoanLogic.GetBorrowerInfo(bill.RegisterNo).IsActiveLoan);
        }

        [Fact]
        public void SetLoanAmountBooksTheDifferenceOnAnInstalmentLoan()
        {
            var date = new DateTime(2040, 8, 1);
            var bill = MakeGraphicLoan(date);
            var third = date.AddDays(90);

            // Paid less than due on a schedule date: the shortfall is booked; paid more: the surplus is.
            LoanLogic.SetLoanAmount(bill.BillHdrID, 0, third, 300, 400, 0);
            // 450 paid against 400 due, with 50 as the last argument.
            LoanLogic.SetLoanAmount(bill.BillHdrID, 0, third, 450, 400, 50);
            var db = Db();
            var rows = db.GraphicPayments.Where(g => g.BillHdrID == bill.BillHdrID).OrderBy(g => g.GraphicPaymentID).ToList();
            // The first row stores 100 and the second −100.
            Assert.Equal(new[] { 100m, -100m }, rows.Select(g => g.MorePaymentAmount));
            // Both rows take their due date and loan day of 30 from the matched schedule row.
            Assert.All(rows, g => Assert.Equal((third, 30), (g.MustPaymentDate, g.MustLoanDay)));
            // The first row books 100 as one transaction.
            Assert.Equal(new[] { ("FAKST", 100m) }, Transactions(rows[0].TranID));
            // The second row books the 50 passed in, not the 100 stored.
            Assert.Equal(new[] { ("AFT", 50m) }, Transactions(rows[1].TranID));
            // The schedule is found by exact date, so a time one hour off matches no row and
            // Single throws.
            Assert.Throws<InvalidOperationException>(() => LoanLogic.SetLoanAmount(bill.BillHdrID, 0, third.AddHours(1), 1, 1, 0));   // no schedule at that time
        }

        [Fact]
        public void SetLoanSaleSellsMarkedLoansAndDeleteBillHistoryUndoesIt()
        {
            var date = new DateTime(2040, 9, 1);
            var bill = LoanTests.MakeLoan(date, 1000);
            // A second loan of the same borrower, listed without a sale status.
            var kept = LoanTests.MakeLoan(date, 500, bill.RegisterNo);
            // Today's goods income before the sale, 0 when today has no day row yet.
            var sales = Day(DateTime.Today)?.GoodsIncomeAmount ?? 0;

            // Only rows with the sale status are sold; the other row only has its SalePrice
            // stored.
            LoanLogic.SetLoanSale(new List<LoanListData>
            {
                new LoanListData { BillHdr = new BillHdr { BillHdrID = bill.BillHdrID, SalePrice = 1500, SoldPrice = 1300 }, Status = ConstantCode.BillHdrStatusIsSale, TotalGiveAmount = 1000 },
                new LoanListData { BillHdr = new BillHdr { BillHdrID = kept.BillHdrID, SalePrice = 800 }, Status = "" },
            });

            var db = Db();
            var sold = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            // Profit is 1300 − 1000 = 300, also stored as the interest. The sale is finished
            // today, not on the loan's date.
            Assert.Equal(("Forfeit", 1300m, 300m, 1000m, 300m, DateTime.Today), (sold.Status, sold.SoldPrice, sold.SoldProfitAmount, sold.GiveAmount, sold.InterestAmount, sold.FinishDate.Value.Date));
            // The unsold loan stays open, with the SalePrice from its row saved.
            Assert.Equal(("F", 800m), (db.BillHdrs.Single(b => b.BillHdrID == kept.BillHdrID).Status, db.BillHdrs.Single(b => b.BillHdrID == kept.BillHdrID).SalePrice));
            var history = db.PaymentHistories.Single(h => h.BillHdrID == bill.BillHdrID && h.HistoryType == "SaleGoods");
            // The payment row splits the sale into 1000 of principal and 300 of profit.
            Assert.Equal((1000m, 300m), (history.PaymentAmount, history.PaymentInterestAmount));
            Assert.Equal(new[] { ("SaleGoods", 1300m) }, Transactions(history.TranID));   // the whole price, one transaction
            // Today's goods income rises by the whole 1300.
            Assert.Equal(sales + 1300, Day(DateTime.Today).GoodsIncomeAmount);
            var borrower = LoanLogic.GetBorrowerInfo(bill.RegisterNo);
            // Recounted after the sale: the unsold loan is the one active loan, and the sold one
            // counts as dead.
            Assert.Equal((1, -1, 1), (borrower.IsActiveLoan, borrower.OverdueLoanCount, borrower.DeadLoanCount));

            // Undo the sale by its TranID: the bill as it was, the sale's rows gone, the day book recomputed.
            LoanLogic.DeleteBillHistory(bill.BillHdrID, history.TranID);
            sold = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            // Status, given amount, sold price and finish date are back to the open loan's.
            Assert.Equal(("F", 0m, 0m, (DateTime?)null), (sold.Status, sold.GiveAmount, sold.SoldPrice, sold.FinishDate));
            Assert.Empty(Transactions(history.TranID));
            Assert.False(db.PaymentHistories.Any(h => h.TranID == history.TranID));
            // Today's goods income drops back to the value read before the sale.
            Assert.Equal(sales, Day(DateTime.Today).GoodsIncomeAmount);

            // With SaleAmountIsAllIncome the principal is booked apart from the income; below the principal there is no income.
            var cheap = LoanTests.MakeLoan(date, 1000);
            // With this setting, the principal is booked as a loan payment instead of as a sale.
            WithConfig("SaleAmountIsAllIncome", "true", () => LoanLogic.SetLoanSale(new List<LoanListData>
                { new LoanListData { BillHdr = new BillHdr { BillHdrID = cheap.BillHdrID, SoldPrice = 800 }, Status = ConstantCode.BillHdrStatusIsSale, TotalGiveAmount = 1000 } }));
            sold = db.BillHdrs.Single(b => b.BillHdrID == cheap.BillHdrID);
            // Sold for 800 against 1000 lent: 800 counts as principal, there is no income, and the
            // loss is −200.
            Assert.Equal((800m, 0m, -200m), (sold.GiveAmount, sold.InterestAmount, sold.SoldProfitAmount));
            // Only the 800 is booked, as a loan payment.
            Assert.Equal(new[] { ("GiveLoanPayment", 800m) }, Transactions(db.PaymentHistories.Single(h => h.BillHdrID == cheap.BillHdrID && h.HistoryType == "SaleGoods").TranID));
        }

        [Fact]
        public void DeleteBillHistoryUndoesAnExtensionOnAnOpenDayOnly()
        {
            // Dated today, so the undo runs on today's open day.
            var bill = LoanTests.MakeLoan(DateTime.Today, 1000);
            LoanLogic.SetLoanPayment(Request(bill, DateTime.Today, 200, 30), null);
            var tranId = Db().PaymentHistories.Single(h => h.BillHdrID == bill.BillHdrID && h.HistoryType == "GiveLoanPayment").TranID;

            // Undoes the extension of 200 and 30.
            LoanLogic.DeleteBillHistory(bill.BillHdrID, tranId);

            var db = Db();
            var saved = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            // The extension count and the end date are back to the loan's own.
            Assert.Equal(("F", 0m, 0m, 0, bill.EndDate), (saved.Status, saved.GiveAmount, saved.InterestAmount, saved.ExtendCount, saved.EndDate));
            Assert.Empty(Transactions(tranId));
            Assert.False(db.BillDtls.Any(d => d.TranID == tranId));
            // Only the loan's own payment row remains.
            Assert.Equal("F", db.PaymentHistories.Single(h => h.BillHdrID == bill.BillHdrID).HistoryType);
            // −1 matches no history row.
            var ex = Assert.Throws<Exception>(() => LoanLogic.DeleteBillHistory(bill.BillHdrID, -1));
            Assert.Equal(Resources.messageLoanDataIsNotFound, ex.Message);

            // A payment of a closed day stays.
            LoanLogic.SetLoanPayment(Request(bill, DateTime.Today, 100, 10), null);
            tranId = Db().PaymentHistories.Single(h => h.BillHdrID == bill.BillHdrID && h.HistoryType == "GiveLoanPayment").TranID;
            // Closing today makes the undo refuse, with the message built from the date in
            // dd/MM/yyyy form.
            WhileTodayClosed(() => ex = Assert.Throws<Exception>(() => LoanLogic.DeleteBillHistory(bill.BillHdrID, tranId)));
            Assert.Equal(string.Format(Resources.messageDailyCloseNotProcess, DateTime.Today.ToString("dd/MM/yyyy")), ex.Message);
            // The refused undo leaves the payment's transactions in place.
            Assert.Equal(new[] { ("GiveLoanPayment", 100m), ("InterestPayment", 10m) }, Transactions(tranId));
        }

        [Fact]
        public void DeleteBillHistoryUndoesAnActionWithoutPaymentRowsOrWithoutTransactions()
        {
            var bill = LoanTests.MakeLoan(DateTime.Today, 1000);
            var tranIds = new List<int>();
            for (var i = 0; i < 2; i++)   // a context of its own for each, as the history rows of one bill share its key
            {
                var context = new AxiomDataContext();
                // Each TranID comes from its own context, so the two are distinct.
                tranIds.Add(LoanLogic.GetNextTranId(context));
                // A header history snapshot of type "Charge" for each TranID.
                LoanLogic.AddBillHistory(context, LoanLogic.GetBillHdrHistoryFromHdr(context.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID)), tranIds[i], "Charge");
                context.SubmitChanges();
            }
            var db = new AxiomDataContext();
            // A payment row only for the second TranID.
            db.PaymentHistories.InsertOnSubmit(new PaymentHistory { BillHdrID = bill.BillHdrID, TranID = tranIds[1], HistoryDate = DateTime.Today, HistoryType = "Charge", BeginDate = bill.BillDate, EndDate = bill.EndDate, CreatedDate = DateTime.Now });
            db.SubmitChanges();
            // A transaction of 5 only for the first TranID.
            LoanLogic.SetTransaction(new OtherTransaction { BillHdrID = bill.BillHdrID, TranID = tranIds[0], Type = "IncomeOther", Amount = 5, BillDate = DateTime.Today, BillNo = SystemLogic.GetInvoiceNumberLoan1("02")[0], Note = "charge" });

            // The first has a transaction and no payment row, the second a payment row and no transaction: both are undone.
            foreach (var tranId in tranIds) LoanLogic.DeleteBillHistory(bill.BillHdrID, tranId);
            Assert.Empty(Transactions(tranIds[0]));
            Assert.False(Db().PaymentHistories.Any(h => h.TranID == tranIds[1]));
        }

        [Fact]
        public void DeleteLoanRemovesTheLoanAndWhatGoesWithIt()
        {
            var date = new DateTime(2040, 11, 2);
            var bill = LoanTests.MakeLoan(date, 700);
            // A payment first, so the bill has history, detail and transaction rows to remove.
            LoanLogic.SetLoanPayment(Request(bill, date.AddDays(3), 100, 7), null);

            // Deleting the loan removes every row keyed by its BillHdrID checked below.
            LoanLogic.DeleteLoan(bill.BillHdrID);

            var db = Db();
            Assert.False(db.BillHdrs.Any(b => b.BillHdrID == bill.BillHdrID));
            Assert.False(db.PaymentHistories.Any(h => h.BillHdrID == bill.BillHdrID));
            Assert.False(db.OtherTransactions.Any(t => t.BillHdrID == bill.BillHdrID));
            Assert.False(db.BillDtls.Any(d => d.BillHdrID == bill.BillHdrID));
            // One header history row is kept with TranID 0 to record the removal, with the status
            // the payment left ("NotEnded").
            var removed = db.BillHdrHistories.Single(h => h.BillHdrID == bill.BillHdrID && h.TranID == 0);
            Assert.Equal((AccountStatus.LoanRemove, "NotEnded"), (removed.HistoryStatus, removed.Status));
            // With its only loan gone, the borrower's counts fall to 0.
            Assert.Equal((0, 0), (LoanLogic.GetBorrowerInfo(bill.RegisterNo).BeforeLoanCount, LoanLogic.GetBorrowerInfo(bill.RegisterNo).IsActiveLoan));

            // An instalment loan takes its contract and schedule with it.
            var graphic = MakeGraphicLoan(date.AddDays(1));
            LoanLogic.DeleteLoan(graphic.BillHdrID);
            Assert.False(db.BillContracts.Any(c => c.BillHdrID == graphic.BillHdrID));
            Assert.False(db.PaymentSchedules.Any(p => p.BillHdrID == graphic.BillHdrID));

            // A loan of a closed day stays, unless days need not be closed.
            var closed = LoanTests.MakeLoan(date.AddDays(2), 100);
            // Closes the day of this loan.
            CloseDay(closed.BillDate);
            // With ISchecked "false", deleting a loan of a closed day throws, and the bill stays.
            WithConfig("ISchecked", "false", () => Assert.Throws<Exception>(() => LoanLogic.DeleteLoan(closed.BillHdrID)));
            Assert.True(db.BillHdrs.Any(b => b.BillHdrID == closed.BillHdrID));
            // With the configuration restored, the same deletion goes through.
            LoanLogic.DeleteLoan(closed.BillHdrID);
            Assert.False(db.BillHdrs.Any(b => b.BillHdrID == closed.BillHdrID));
        }

        [Fact]
        public void DeleteOtherTransactionMovesItToTheHistoryOnAnOpenDay()
        {
            TestDb.LogIn();
            var date = new DateTime(2040, 12, 3);
            // A booking of 5 first, so the day still has a transaction after the deletion.
            Book(date, "IncomeOther", 5);
            var t = Book(date, "IncomeOther", 100);
            // GetOtherTransactionInfo reads the stored amount and type.
            Assert.Equal((100m, "IncomeOther"), (LoanLogic.GetOtherTransactionInfo(t.TransactionID).Amount, LoanLogic.GetOtherTransactionInfo(t.TransactionID).Type));

            LoanLogic.DeleteOtherTransaction(t.TransactionID);

            var db = Db();
            Assert.False(db.OtherTransactions.Any(o => o.TransactionID == t.TransactionID));
            // The deleted row moves to the history table with its amount, type and bill number.
            var moved = db.OtherTransactionHistories.Single(h => h.TransactionID == t.TransactionID);
            Assert.Equal((100m, "IncomeOther", t.BillNo), (moved.Amount, moved.Type, moved.BillNo));
            // Only the 5 is left in the day's cash and other income.
            Assert.Equal((5m, 5m), (Day(date).CashAmount - Day(date).BeginBalance, Day(date).OtherIncomeAmount));
            // The deleted id is no longer found, so Single inside the lookup throws.
            Assert.Throws<InvalidOperationException>(() => LoanLogic.GetOtherTransactionInfo(t.TransactionID));

            // A third booking, made before its day is closed.
            var other = Book(date, "IncomeOther", 7);
            CloseDay(date);
            // On a closed day the deletion refuses; the check is on part of the message text.
            Assert.Contains("마감이 종료되었습니다", Assert.Throws<Exception>(() => LoanLogic.DeleteOtherTransaction(other.TransactionID)).Message);
        }

        [Fact]
        public void CalcProcedureRebuildsTheDayBookFromTheTransactions()
        {
            TestDb.LogIn();
            var date = new DateTime(2041, 1, 10);
            Book(date, "IncomeOther", 100);
            Book(date.AddDays(1), "OutcomeOther", 30);
            Book(date.AddDays(1), "SaleGoods", 50);
            Book(date.AddDays(1), "InterestPayment", 7);   // interest is booked as other income
            // Overwrites the counters of both days with wrong values, so only a recount can make
            // check pass.
            Action spoil = () =>
            {
                var db = new AxiomDataContext();
                foreach (var day in db.DailyInfos.Where(d => d.DailyInfoID >= date && d.DailyInfoID <= date.AddDays(1)))
                {
                    day.CashAmount = day.BeginBalance = 0; day.OtherIncomeAmount = 999; day.GoodSaleCount = 9;
                }
                db.SubmitChanges();
            };
            // The first day gains 100. The second day starts from the first day's cash and gains 7
            // + 50 − 30 = 27, with one goods sale.
            Action check = () =>
            {
                var first = Day(date); var second = Day(date.AddDays(1));
                Assert.Equal((100m, 100m), (first.CashAmount - first.BeginBalance, first.OtherIncomeAmount));
                Assert.Equal((first.CashAmount, first.CashAmount + 27), (second.BeginBalance, second.CashAmount));
                Assert.Equal((7m, 30m, 50m, 1), (second.OtherIncomeAmount, second.OtherOutcomeAmount, second.GoodsIncomeAmount, second.GoodSaleCount));
            };

            spoil();
            // Recounts from the first booked day onward.
            LoanLogic.CalcProcedure(date);
            check();
            spoil();
            LoanLogic.CalcProcedure(new AxiomDataContext(), DateTime.MinValue);   // no day: from the first
            check();
        }

        [Fact]
        public void ADayOfLoansPaymentsASaleAndOtherCashMeetsInTheDayRowTheDayCloseAndTheRecount()
        {
            TestDb.LogIn();
            var today = DateTime.Today;   // SetLoanSale books at the present time
            Book(today, "IncomeOther", 120);   // the day's row exists: the recount starts from it
            LoanLogic.CalcProcedure(today);
            var (cash, before) = (Day(today).CashAmount, LoanLogic.GetDailyInfoClose(today));

            var pawned = LoanTests.MakeLoan(today, 1000, billMoney: 50);   // the cash booked first (1000), the loan (F), the bill money (M)
            var sold = LoanTests.MakeLoan(today, 800);
            LoanLogic.SetLoanPayment(Request(pawned, today, 200, 30), null);   // an extension: principal and interest
            var pay = Request(pawned, today, 800, 24, completed: true);
            pay.LossAmount = 15;
            LoanLogic.SetLoanPayment(pay, null);   // the payment: principal, interest and late fee
            WithConfig("SaleAmountIsAllIncome", "true", () => LoanLogic.SetLoanSale(new List<LoanListData>
                { new LoanListData { BillHdr = new BillHdr { BillHdrID = sold.BillHdrID, SoldPrice = 1000 }, Status = ConstantCode.BillHdrStatusIsSale, TotalGiveAmount = 800 } }));   // principal 800, income 200
            Book(today, "OutcomeOther", 45);

            // Income is 1000 + 50 from the first loan's cash and bill money, 800 from the second
            // loan's cash, 200 + 30 from the extension, 800 + 24 + 15 from the closing payment,
            // and 800 + 200 from the sale, 3919 in all. Outcome is the two loans paid out plus 45:
            // 1845.
            decimal income = 1000 + 50 + 800 + 200 + 30 + 800 + 24 + 15 + 800 + 200, outcome = 1000 + 800 + 45;
            var after = LoanLogic.GetDailyInfoClose(today);
            // Taken as differences from the day close read before, so earlier activity on today
            // does not affect the check.
            Assert.Equal((income, outcome, income - outcome), (after.TotalIncome - before.TotalIncome, after.TotalOutcome - before.TotalOutcome, after.EndBalance - before.EndBalance));
            Assert.Equal(cash + income - outcome, Day(today).CashAmount);
            // The counters to compare, before and after a recount.
            Func<DailyInfo, object> book = d => (d.CashAmount, d.GiveLoanAmount, d.PaidLoanAmount, d.LoanIncomeAmount, d.OtherIncomeAmount, d.OtherOutcomeAmount,
                d.GoodsIncomeAmount, d.CreateLoanCount, d.PaidLoanCount, d.ExtendLoanCount, d.GoodSaleCount);
            var live = book(Day(today));
            LoanLogic.CalcProcedure(today);
            // Recounting from the transactions gives the same book as the live updates.
            Assert.Equal(live, book(Day(today)));
        }

        [Fact]
        public void CalcBorrowerInfoRecountsFromTheBills()
        {
            var date = new DateTime(2041, 2, 11);
            var open = LoanTests.MakeLoan(date, 100);
            var ended = LoanTests.MakeLoan(date.AddDays(1), 100, open.RegisterNo);
            // The second loan is paid off in full, so it ends.
            LoanLogic.SetLoanPayment(Request(ended, date.AddDays(5), 100, 3, completed: true), null);
            var late = LoanTests.MakeLoan(date.AddDays(2), 100, open.RegisterNo);
            var db = new AxiomDataContext();
            db.BillHdrs.Single(b => b.BillHdrID == late.BillHdrID).Status = "D";   // as the day close marks an overdue loan
            var borrower = db.Borrowers.Single(b => b.RegNo == open.RegisterNo);
            // Wrong counts, so only a recount can give the expected values.
            borrower.BeforeLoanCount = borrower.IsActiveLoan = borrower.DeadLoanCount = 9;
            db.SubmitChanges();

            LoanLogic.CalcBorrowerInfo(new AxiomDataContext(), open.RegisterNo);

            var counted = LoanLogic.GetBorrowerInfo(open.RegisterNo);
            // Three loans in all, two of them still active (the open one and the one marked "D");
            // that loan is the one overdue, and none is dead.
            Assert.Equal((3, 2, 1, 0), (counted.BeforeLoanCount, counted.IsActiveLoan, counted.OverdueLoanCount, counted.DeadLoanCount));
            // The first and last loan dates come from the first and third loans.
            Assert.Equal((date, date.AddDays(2)), (counted.FirstLoanDate, counted.LastLoanDate));
        }

        [Fact]
        public void SetReCloseClosesAndReopensADay()
        {
            TestDb.LogIn();
            var date = new DateTime(2041, 3, 12);
            // A booking creates the day's row.
            Book(date, "IncomeOther", 1);
            // true closes the day: IsCloseDay "Y" and IsReClose "N".
            LoanLogic.SetReClose(true, date);
            Assert.Equal(('Y', 'N'), (Day(date).IsCloseDay, Day(date).IsReClose));
            // false reopens it and swaps the two flags.
            LoanLogic.SetReClose(false, date);
            Assert.Equal(('N', 'Y'), (Day(date).IsCloseDay, Day(date).IsReClose));
            LoanLogic.SetReClose(true, new DateTime(1970, 1, 1));   // no such day: nothing
            Assert.Null(Day(new DateTime(1970, 1, 1)));
        }
    }
}
