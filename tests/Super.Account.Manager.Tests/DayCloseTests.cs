/*
 * Tests LoanLogic's day book and day close flow, and also loan settings, loan edit, receivables
 * and vehicle types, on a shared database. Cash books an OtherTransaction under a fresh "02"
 * invoice number, after which the tests find a DailyInfo row for that date. Day rereads that row,
 * and Close asks the logic to close a date. Loan makes a loan dated today and then rewrites its
 * end date, grace days and loan type in the database, so due, overdue and past-grace states exist
 * at once. Most tests use sums taken before and after, or their own fixed days, so rows from other
 * tests do not disturb the checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.BusinessLogic;
using Super.Account.Manager.Common;
using Super.Account.Manager.Data.Enum;
using Super.Account.Manager.Data.Loan;
using Super.Account.Manager.Entity.Loan;
using Xunit;

namespace Super.Account.Manager.Tests
{
    /// <summary>Day book and day close, loan settings, loan edit, receivables, vehicle types.</summary>
    public class DayCloseTests
    {
        /// <summary>
        /// The object is returned after SetTransaction, so callers can use the TransactionID filled
        /// in on save, as the receivable test does.
        /// </summary>
        private static OtherTransaction Cash(DateTime date, string type, decimal amount)
        {
            var t = new OtherTransaction { Type = type, Amount = amount, BillDate = date, BillNo = SystemLogic.GetInvoiceNumberLoan1("02")[0], Note = type };
            LoanLogic.SetTransaction(t);
            return t;
        }

        /// <summary>
        /// Returns null when the date has no row yet.
        /// </summary>
        private static DailyInfo Day(DateTime date) => new AxiomDataContext().DailyInfos.SingleOrDefault(d => d.DailyInfoID == date);

        /// <summary>
        /// Only the date and note are given; the logic sets the close flag and ModifiedBy itself,
        /// as the first test checks.
        /// </summary>
        private static void Close(DateTime date, string note = "closed") => LoanLogic.SetDailyInfoClose(new DailyInfo { DailyInfoID = date, CloseNote = note });

        [Fact]
        public void ADayOpenedUsedAndClosedOpensTheNextDayWithItsCash()
        {
            // LogIn returns the user whose ID the close records as ModifiedBy and whose session
            // log is read below.
            var user = TestDb.LogIn();
            var day = new DateTime(2045, 1, 10);
            // 5000 in and 1200 out leave 3800, and closing carries that to the next day as both
            // BeginBalance and CashAmount.
            Cash(day, "IncomeOther", 5000);
            Cash(day, "OutcomeOther", 1200);
            // Writes a session log row; the newest row for this user is then kept to match against
            // the archive.
            SystemLogic.SaveUserLog();
            var log = new AxiomDataContext().UserLogs.Where(l => l.UserId == user.UserID).OrderByDescending(l => l.UserLogId).First();

            Close(day, "all counted");
            var closed = Day(day);
            Assert.Equal(('Y', "all counted", user.UserID), (closed.IsCloseDay, closed.CloseNote, closed.ModifiedBy));
            var next = Day(day.AddDays(1));
            Assert.Equal((3800m, 3800m), (next.BeginBalance, next.CashAmount));

            // The session log moved to the archive; the day book reads the day's opening from it.
            var db = new AxiomDataContext();
            // After the close the whole UserLogs table is empty, not only this user's rows.
            Assert.Empty(db.UserLogs);
            var archived = db.ArchiveUserLogs.Single(a => a.UserLogId == log.UserLogId);
            Assert.Equal((log.LogType, log.LogDateTime, log.TimeServer), (archived.LogType, archived.LogDateTime, archived.TimeServer));
            // The day book takes its opening time from the earliest archived log of that date, so
            // OpenDate and OpenDateServer equal that row's LogDateTime and TimeServer.
            var today = LoanLogic.GetDailyInfoClose(log.LogDate.Date);
            // ToList comes first so the filter on the .Date part runs in memory.
            var first = db.ArchiveUserLogs.ToList().Where(a => a.LogDate.Date == log.LogDate.Date).OrderBy(a => a.LogDateTime).First();
            Assert.Equal((first.LogDateTime, first.TimeServer), (today.OpenDate, today.OpenDateServer));

            // The next day's book starts from the carried cash and sums the day's cash flow by kind.
            var next1 = day.AddDays(1);
            // Worked sums: GiveLoanPayment 1000, InterestPayment 300+50=350 and SaleGoods 400 give
            // income 1750. "F" 2000 plus CutLot 100 give 2100 loans out, and with OutcomeOther 70
            // the outcome is 2170.
            Cash(next1, "GiveLoanPayment", 1000);
            Cash(next1, "InterestPayment", 300);
            Cash(next1, "InterestPayment", 50);
            Cash(next1, "SaleGoods", 400);
            Cash(next1, "F", 2000);
            Cash(next1, CashFlowType.CutLot.ToString(), 100);
            Cash(next1, "OutcomeOther", 70);
            // A zero amount changes no sum but still gives CloseLoanCount 1.
            Cash(next1, "FinishLoan", 0);
            var book = LoanLogic.GetDailyInfoClose(next1);
            Assert.Equal(next1, book.InvDate);
            Assert.Equal(next1, book.DailyInfo.DailyInfoID);
            Assert.Equal((1000m, 350m, 400m, 1750m), (book.InLoanAmount, book.InInterestAmount, book.InSoldAmount, book.TotalIncome));
            Assert.Equal((2100m, 70m, 2170m), (book.OutLoanAmount, book.OutOtherOutcome, book.TotalOutcome));
            // EndBalance is begin minus outcome plus income: 3800 − 2170 + 1750 = 3380.
            Assert.Equal((3800m, 3800m - 2170m + 1750m), (book.BeginBalance, book.EndBalance));
            Assert.Equal((1, 1, 2), (book.NewLoanCount, book.CloseLoanCount, book.SoldCount));

            // The list has one entry per day from start to end inclusive, even for a day with no
            // row: that entry has a null DailyInfo and a zero BeginBalance.
            var list = LoanLogic.GetDailyInfoList(day, next1.AddDays(1));
            Assert.Equal(new[] { day, next1, next1.AddDays(1) }, list.Select(d => d.InvDate));
            Assert.Equal((5000m, 1200m), (list[0].TotalIncome, list[0].TotalOutcome));
            Assert.Equal(book.EndBalance, list[1].EndBalance);
            Assert.Null(list[2].DailyInfo);
            Assert.Equal(0m, list[2].BeginBalance);
        }

        [Fact]
        public void DayCloseRefusesAndMarksTheLoansPastTheirGraceDays()
        {
            TestDb.LogIn();
            var day = new DateTime(2045, 3, 10);
            // Closing a date that has no day row throws.
            Assert.Throws<Exception>(() => Close(day));   // no such day
            // Bills are dated from today on (the trial runs from the first bill); their end dates are set back.
            var overdue = Loan(day.AddDays(-29), 30, "P");   // the grace runs out at the end of day+1
            var kept = Loan(day.AddDays(-29), 30, "02");    // a kind of loan the close leaves open
            // The end date lies 30 days after the closed day, so this loan is still running.
            var running = Loan(day.AddDays(30), 30, "P");
            Cash(day, "IncomeOther", 10);
            Close(day);   // also sweeps every older open loan of the other tests
            // A second close of the same date throws.
            Assert.Throws<Exception>(() => Close(day));   // closed already
            // Still "F": its grace has not passed on the day closed.
            Assert.Equal("F", Bill(overdue).Status);

            Cash(day.AddDays(1), "IncomeOther", 10);
            Cash(day.AddDays(3), "IncomeOther", 10);
            // Closing day+1 passes the overdue loan's grace, so it becomes "D" while the "02" loan
            // and the running loan stay "F".
            Close(day.AddDays(1));
            // Closing day+1 opened day+2 by carrying its cash forward; day+2 is not closed, so
            // closes must run in date order.
            Assert.Throws<Exception>(() => Close(day.AddDays(3)));   // day+2 is open
            Assert.Equal(("D", "F", "F"), (Bill(overdue).Status, Bill(kept).Status, Bill(running).Status));
            // The per-borrower overdue count follows the marking: 1 for the "D" loan and 0 for the
            // loan left open.
            Assert.Equal((1, 0), (LoanLogic.GetBorrowerInfo(overdue.RegisterNo).OverdueLoanCount, LoanLogic.GetBorrowerInfo(kept.RegisterNo).OverdueLoanCount));
            var next = Day(day.AddDays(2));
            // BeginBalance 20 is the 10 booked on the closed day plus the 10 booked on day+1, both
            // carried forward.
            Assert.Equal((2, 20m), (next.DeadLoanCount, next.BeginBalance));
            // Loans of other tests whose status only holds a "d" ("Ended") are never marked, so count as lost at every close.
            var prev = Day(day.AddDays(1));
            Assert.Equal(prev.LossLoanCount - prev.DeadLoanCount + 2, next.LossLoanCount);
            Close(day.AddDays(2));   // day+3 was opened already: the cash is added to it
            // day+3 already held its own 10, so the carried 20 becomes its BeginBalance and
            // CashAmount rises to 30.
            Assert.Equal((20m, 30m), (Day(day.AddDays(3)).BeginBalance, Day(day.AddDays(3)).CashAmount));
        }

        /// <summary>
        /// Makes a 100 loan dated today, then writes the end date, grace days and loan type through
        /// one context and returns that saved entity.
        /// </summary>
        private static BillHdr Loan(DateTime endDate, int waitDay, string loanType)
        {
            var bill = LoanTests.MakeLoan(DateTime.Today, 100);
            var db = new AxiomDataContext();
            var saved = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            saved.EndDate = endDate;
            saved.WaitDay = waitDay;
            saved.LoanType = loanType;
            db.SubmitChanges();
            return saved;
        }

        /// <summary>
        /// Rereads the bill through a new context, so status changes made by a close are seen.
        /// </summary>
        private static BillHdr Bill(BillHdr bill) => new AxiomDataContext().BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);

        [Fact]
        public void TodayAlertCountsTheLoansDueOverdueAndPastGrace()
        {
            TestDb.LogIn();
            // Only differences are checked, so open loans of other tests do not matter.
            var before = LoanLogic.GetTodayAlertInfo();
            var today = DateTime.Today;
            // Expected counts: due today 1; grace ends today (31 back, 31 grace) 1; past grace (61
            // back, 30 grace) 1; 30+ days past due 2 (the 31 and 61 day loans); 60+ days 1.
            Loan(today, 30, "P");                 // due today
            Loan(today.AddDays(-31), 31, "P");    // grace runs out today, 31 days past due
            Loan(today.AddDays(-61), 30, "P");    // past grace, 61 days past due
            var closed = Loan(today.AddDays(-61), 0, "P");
            // Raw SQL sets only the status; an 'S' bill is left out of every count even though it
            // is 61 days past due.
            new AxiomDataContext().ExecuteCommand("UPDATE Loan.BillHdr SET Status = 'S' WHERE BillHdrID = {0}", closed.BillHdrID);

            var after = LoanLogic.GetTodayAlertInfo();
            // The date is returned as text in yyyy-MM-dd form.
            Assert.Equal(today.ToString("yyyy-MM-dd"), after.Date);
            Assert.Equal((1, 1, 1, 2, 1),
                (after.EndCount - before.EndCount, after.WaitdayEndCount - before.WaitdayEndCount, after.LossCount - before.LossCount,
                 after.End30Count - before.End30Count, after.End60Count - before.End60Count));
        }

        [Fact]
        public void DayRowsAreReadForTheLastDaysAndForToday()
        {
            TestDb.LogIn();
            var yesterday = DateTime.Today.AddDays(-1);
            Cash(yesterday, "IncomeOther", 700);
            var row = Day(yesterday);
            // With 2 yesterday's row is in the result, with 0 it is not, and the row's amounts are
            // copied unchanged.
            var info = Assert.Single(LoanLogic.GetDailyInfo(2), d => d.InvDate == yesterday);
            Assert.Equal((row.CashAmount, row.GiveLoanAmount, row.LoanIncomeAmount), (info.CashAmount, info.GiveLoanAmount, info.LoanIncomeAmount));
            Assert.DoesNotContain(LoanLogic.GetDailyInfo(0), d => d.InvDate == yesterday);

            // After this alert is recorded for today, GetDailyInfoByAlert returns today's row.
            LoanLogic.SetLoanDailyAlert("CreateLoan", DateTime.Today);
            Assert.Equal(DateTime.Today, LoanLogic.GetDailyInfoByAlert().DailyInfoID);
        }

        [Fact]
        public void CashCountReplacesTheDaysCoinsAndBooksTheShortfall()
        {
            var user = TestDb.LogIn();
            var day = new DateTime(2045, 6, 1);
            // Each coin's Amount is the coin times its quantity: 20000×3 = 60000 and 500×4 = 2000.
            var coins = new List<DailyInfoCoin> { new DailyInfoCoin { DailyDate = day, Coin = 20000, Qty = 3, Amount = 60000 }, new DailyInfoCoin { DailyDate = day, Coin = 500, Qty = 4, Amount = 2000 } };
            // A negative second argument is booked as one transaction of the checked type with the
            // positive amount 150 and the user's ID in BillHdrID.
            LoanLogic.SetDailyInfoCoins(day, -150, coins);
            // The coins come back in the order they were given.
            Assert.Equal(new[] { 20000m, 500m }, LoanLogic.GetDailyInfoCoins(day).Select(c => c.Coin));
            var booked = Assert.Single(new AxiomDataContext().OtherTransactions.Where(t => t.BillDate == day && t.Type == "нийт хүсэлт"));
            Assert.Equal((150m, user.UserID), (booked.Amount, booked.BillHdrID));

            // A new count replaces the coins and the booked row: 150 booked before, 100 short now.
            LoanLogic.SetDailyInfoCoins(day, 50, new List<DailyInfoCoin> { new DailyInfoCoin { DailyDate = day, Coin = 1000, Qty = 1, Amount = 1000 } });
            Assert.Equal(1000m, Assert.Single(LoanLogic.GetDailyInfoCoins(day)).Coin);
            Assert.Equal(100m, Assert.Single(new AxiomDataContext().OtherTransactions.Where(t => t.BillDate == day && t.Type == "нийт хүсэлт")).Amount);
            // With 100 and no coins, both the day's coins and the booked row are removed.
            LoanLogic.SetDailyInfoCoins(day, 100, new List<DailyInfoCoin>());
            Assert.Empty(new AxiomDataContext().OtherTransactions.Where(t => t.BillDate == day && t.Type == "нийт хүсэлт"));
            Assert.Empty(LoanLogic.GetDailyInfoCoins(day));
        }

        [Fact]
        public void ReceivableIsSettledWithANewRow()
        {
            TestDb.LogIn();
            // The receivable is booked like any cash row; settling it retypes that row and adds a
            // new row linked both ways.
            var rcv = Cash(new DateTime(2045, 7, 1), "應收", 250);
            LoanLogic.SetRcvClose(rcv.TransactionID);
            var db = new AxiomDataContext();
            var settled = db.OtherTransactions.Single(t => t.TransactionID == rcv.TransactionID);
            // The settled row's BillHdrID holds the new row's ID, and the new row's BillHdrID
            // points back to the receivable.
            var total = db.OtherTransactions.Single(t => t.TransactionID == settled.BillHdrID);
            Assert.Equal("хяналт хүсэлт", settled.Type);
            Assert.Equal(("нийт хүсэлт", 250m, rcv.TransactionID, DateTime.Today), (total.Type, total.Amount, total.BillHdrID, total.BillDate.Date));
            // An ID with no transaction throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => LoanLogic.SetRcvClose(-1));
        }

        [Fact]
        public void LoanEditChangesTheBillTheBillMoneyAndTheBorrower()
        {
            TestDb.LogIn();
            var bill = LoanTests.MakeLoan(DateTime.Today, 300);
            // A second loan for the same register number shows that the borrower change reaches
            // every bill of the borrower.
            var other = LoanTests.MakeLoan(DateTime.Today, 200, bill.RegisterNo);
            var info = LoanLogic.GetLoanInfo(bill.BillHdrID);
            var regNo = info.Borrower.RegisterNo = "RN" + LoanTests.Unique();   // a new register number
            info.Cost = 999;
            info.Borrower.Name = "Tuya";
            info.Borrower.Phone2 = "88112233";
            // Both bills move to the new register number, no borrower is left under the old one,
            // and one "given" transaction is booked for the bill.
            LoanLogic.SetLoanInfo(info, true);   // the bill money given equals the bill's: booked as given
            var db = new AxiomDataContext();
            Assert.Equal(999m, db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID).Cost);
            Assert.Equal(new[] { regNo, regNo }, db.BillHdrs.Where(b => b.BillHdrID == bill.BillHdrID || b.BillHdrID == other.BillHdrID).Select(b => b.RegisterNo));
            Assert.Equal(("Tuya", "88112233"), (LoanLogic.GetBorrowerInfo(regNo).Name, LoanLogic.GetBorrowerInfo(regNo).Phone2));
            Assert.Null(LoanLogic.GetBorrowerInfo(bill.RegisterNo));
            Assert.Single(db.OtherTransactions.Where(t => t.BillHdrID == bill.BillHdrID && t.Type == "зээл олгосон"));

            // Raising the bill money updates the bill and its "F" payment history row, and the
            // given transaction row is removed.
            info.GiveBillMoney = 500;
            LoanLogic.SetLoanInfo(info, true);
            db = new AxiomDataContext();
            Assert.Equal(500m, db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID).GiveBillMoney);
            Assert.Equal(500m, db.PaymentHistories.Single(p => p.BillHdrID == bill.BillHdrID && p.HistoryType == "F").BillMoney);
            Assert.Empty(db.OtherTransactions.Where(t => t.BillHdrID == bill.BillHdrID && t.Type == "зээл олгосон"));
        }

        [Fact]
        public void TransactionEntryBooksAndRecountsTheDay()
        {
            TestDb.LogIn();
            var day = new DateTime(2046, 1, 5);
            var t = new OtherTransaction { Type = "IncomeOther", Amount = 400, BillDate = day, BillNo = SystemLogic.GetInvoiceNumberLoan1("02")[0], Note = "rent" };
            LoanLogic.SetTransactionEntry(t);
            Assert.Equal(("IncomeOther", 400m), (new AxiomDataContext().OtherTransactions.Single(o => o.TransactionID == t.TransactionID).Type, t.Amount));
            var row = Day(day);
            // CashAmount minus BeginBalance is the day's net cash, here the 400 booked, which also
            // lands in OtherIncomeAmount.
            Assert.Equal((400m, 400m), (row.CashAmount - row.BeginBalance, row.OtherIncomeAmount));
        }

        [Fact]
        public void SettingsAreSavedWithTheirNumbersTiersGroupsAndTerms()
        {
            TestDb.LogIn();
            // Kept so the old tiers can be saved back at the end of the test.
            var oldTiers = LoanLogic.GetInterestConfigs();
            var lastF = SystemLogic.GetInvoiceNumberLoan1("F")[0];
            var group = new GoodsGroup { Name = "Watch" + LoanTests.Unique(), LoanDay = 20, MonthRate = 4, LossRate = 1, Status = "New" };
            var term = new LoanTime { Name = "45 days", Value = 45, InterestMonth = 3, InterestDay = 0.1m, Status = "New" };
            // Only the tier with an ID is stored: the "New" row with an empty config is skipped,
            // so a single tier results.
            var tiers = new List<InterestConfigData>
            {
                new InterestConfigData { InterestConfigID = "1", Config = new InterestConfig { BeginAmount = 0, EndMonth = 2, Interval = 1, IntervalType = "Month", InterestMonth = 4, InterestDay = 0.13m } },
                new InterestConfigData { InterestConfigID = "New", Config = new InterestConfig() },   // the grid's empty new row
            };
            // Each dictionary entry is stored as a configuration value, so 7 reads back as the
            // text "7". The two invoice keys set the next "F" number and its prefix, read back as
            // lastF+100 and 5.
            LoanLogic.SetConfigurations(new Dictionary<string, object> { { "DayCloseKey", 7 }, { "LOAN_NEW_INVOICE", lastF + 100 }, { "LOAN_NEW_INVOICE_PREFIX", "5" } },
                tiers, new List<GoodsGroup> { group }, new List<LoanTime> { term });

            Assert.Equal("7", Configuration.GetConfigurationById("DayCloseKey"));
            Assert.Equal(new[] { lastF + 100, 5 }, SystemLogic.GetInvoiceNumberLoan1("F"));
            var tier = Assert.Single(Configuration.LoanInterestConfigs);
            Assert.Equal((4m, 2, "Month"), (tier.InterestMonth, tier.EndMonth, tier.IntervalType));
            // The replaced tiers go into the history with EffectiveEndDate today; the last
            // oldTiers.Count rows match them in ID order.
            var history = new AxiomDataContext().InterestConfigHistories.OrderBy(h => h.InterestConfigHistoryID).ToList();
            Assert.Equal(oldTiers.OrderBy(c => c.InterestConfigID).Select(c => c.InterestMonth), history.Skip(history.Count - oldTiers.Count).Select(h => h.InterestMonth));
            Assert.Equal(oldTiers.OrderBy(c => c.InterestConfigID).Select(c => c.IntervalType), history.Skip(history.Count - oldTiers.Count).Select(h => h.IntervalType));
            Assert.Equal(DateTime.Today, history.Last().EffectiveEndDate.Date);
            var saved = LoanLogic.GetGoodsGroup().Single(g => g.Name == group.Name);
            Assert.Equal((20, string.Empty), (saved.LoanDay, saved.SortedOrder));
            var savedTerm = LoanLogic.GetLoanTimes().Single(l => l.Value == 45);

            // The old tiers back; the group and the term changed, then removed.
            saved.Status = "Modified"; saved.LoanDay = 25;
            savedTerm.Status = "Modified"; savedTerm.Name = "45 d";
            // The old tiers are passed back with their IDs as text, and GetInterestConfigs then
            // returns their BeginAmounts again.
            LoanLogic.SetConfigurations(new Dictionary<string, object> { { "DayCloseKey", 8 } },
                oldTiers.Select(c => new InterestConfigData { Config = c, InterestConfigID = "" + c.InterestConfigID }).ToList(), new List<GoodsGroup> { saved }, new List<LoanTime> { savedTerm });
            Assert.Equal("8", Configuration.GetConfigurationById("DayCloseKey"));
            Assert.Equal(oldTiers.Select(c => c.BeginAmount), LoanLogic.GetInterestConfigs().Select(c => c.BeginAmount));
            Assert.Equal(25, LoanLogic.GetGoodsGroup().Single(g => g.Name == group.Name).LoanDay);
            Assert.Equal("45 d", LoanLogic.GetLoanTimes().Single(l => l.Value == 45).Name);
            saved.Status = savedTerm.Status = "Removed";
            LoanLogic.SetConfigurations(new Dictionary<string, object>(), null, new List<GoodsGroup> { saved }, new List<LoanTime> { savedTerm });
            Assert.DoesNotContain(LoanLogic.GetGoodsGroup(), g => g.Name == group.Name);
            Assert.DoesNotContain(LoanLogic.GetLoanTimes(), l => l.Value == 45);
        }

        [Fact]
        public void VehicleTypesComeByViewOrderThenName()
        {
            TestDb.LogIn();
            var db = new AxiomDataContext();
            // The IDs above 900 let the check pick out just these rows; Truck and Bus share
            // ViewOrder 1.
            db.ExecuteCommand("INSERT INTO Loan.AutoType (ID, Name, ViewOrder, CreatedBy, CreatedDate, ModifiedBy, ModifiedDate) VALUES (901, 'Truck', 1, 0, NOW(), 0, NOW()), (902, 'Bus', 1, 0, NOW(), 0, NOW()), (903, 'Sedan', 5, 0, NOW(), 0, NOW())");
            // Sedan, with the highest ViewOrder, comes first, and the two rows with ViewOrder 1
            // follow by name: Bus, then Truck.
            Assert.Equal(new[] { "Sedan", "Bus", "Truck" }, LoanLogic.GetAutoType().Where(t => t.Id > 900).Select(t => t.Name));
        }
    }
}
