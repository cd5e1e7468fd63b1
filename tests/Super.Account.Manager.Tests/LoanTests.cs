/*
 * Exercises LoanLogic's core paths against a live database: reference data and the defaults cached
 * in Configuration, creating pawn and instalment loans, searching and reading loans, numbering
 * series, other transactions and the daily cash book (DailyInfo) with its closed-day rules. Shared
 * helpers build the data: Unique gives run-unique numbers, Income books cash so the day book has
 * money to lend, and MakeLoan creates a full loan through SetLoanBill; the other test classes
 * reuse these. Day and CloseDay read and change DailyInfo rows directly, and WithDaysToClose swaps
 * the global loan configuration for one action and restores it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.BusinessLogic;
using Super.Account.Manager.Common;
using Super.Account.Manager.Entity.Loan;
using Super.Account.Manager.Entity.Loan.Auto;
using Xunit;

namespace Super.Account.Manager.Tests
{
    /// <summary>Loan reference data, new loans, loan look-up, cash ledger and day book.</summary>
    public class LoanTests
    {
        /// <summary>
        /// Milliseconds since midnight are below 86,400,000, so times ten stays under 864,000,000,
        /// well inside int range even after many counter steps.
        /// </summary>
        private static readonly long start = (long)DateTime.Now.TimeOfDay.TotalMilliseconds * 10;
        /// <summary>
        /// Pre-incremented in Unique, so the first number handed out is start + 1.
        /// </summary>
        private static int counter;

        /// <summary>A number no other test uses (bill numbers, register numbers); it fits an int.</summary>
        public static string Unique() => (start + ++counter).ToString();

        /// <summary>A pawn loan of goods group 1 (Gold) made as the loan screen does, through SetLoanBill, on the cash booked for it first as other income.</summary>
        public static BillHdr MakeLoan(DateTime billDate, decimal amount, string regNo = null, List<BillGoods> goods = null, List<BillPicture> pictures = null, string billNo = null, decimal billMoney = 0, Action<BillHdr, Borrower> set = null)
        {
            TestDb.LogIn();
            Income(billDate, amount);   // the day book lends no more than the day's cash
            // LoanDay 30 and EndDate 30 days later are kept in step; Cost is set to twice the loan
            // amount.
            var bill = new BillHdr
            {
                BillNo = billNo ?? Unique(), BillDate = billDate, RegisterNo = regNo ?? "RG" + Unique(), LoanDay = 30, GoodsGroupID = 1,
                GoodsName = "Ring", GoodsQty = 1, Cost = amount * 2, EndDate = billDate.AddDays(30), LoanAmount = amount,
                MonthRate = 3, DayRate = 0.1m, CalcType = "1", LoanType = "P", RateCalcType = "M", WaitDay = 30, Location = "Safe",
                BillMoney = billMoney, GiveBillMoney = billMoney,
            };
            var borrower = new Borrower { RegNo = bill.RegisterNo, Name = "Bat", LastName = "Dorj", Phone1 = "99001122", Address = "UB" };
            // Lets a caller change the bill or borrower before the loan is saved.
            set?.Invoke(bill, borrower);
            // SetLoanBill is expected to fill BillHdrID, CreatedDate and EndDate on the passed
            // bill, which callers read afterwards.
            LoanLogic.SetLoanBill(bill, null, borrower, pictures, true, goods);
            return bill;
        }

        /// <summary>
        /// Null when no DailyInfo row exists for that date; rows are keyed by the date itself.
        /// </summary>
        private static DailyInfo Day(DateTime date) => new AxiomDataContext().DailyInfos.SingleOrDefault(d => d.DailyInfoID == date);

        private static void CloseDay(DateTime date)
        {
            var db = new AxiomDataContext();
            // 'Y' marks the day closed, which IsClosedDay and SetLoanDailyBalance read.
            db.DailyInfos.Single(d => d.DailyInfoID == date).IsCloseDay = 'Y';
            db.SubmitChanges();
        }

        /// <summary>
        /// The finally block restores the saved list even when the action throws, so later tests
        /// see the usual settings; inside, a day whose day before is still open is refused.
        /// </summary>
        private static void WithDaysToClose(Action action)
        {
            var saved = Configuration.LoanConfigurations;
            Configuration.LoanConfigurations = new List<LoanConfiguration> { new LoanConfiguration { ConfigurationID = "ISchecked", Value = "false" } };
            try { action(); }
            finally { Configuration.LoanConfigurations = saved; }
        }

        internal static OtherTransaction Income(DateTime date, decimal amount, string type = "IncomeOther")
        {
            // The "02" series is read here, and SetTransaction advances it by one.
            var t = new OtherTransaction { Type = type, Amount = amount, BillDate = date, BillNo = SystemLogic.GetInvoiceNumberLoan1("02")[0], Note = "cash in" };
            LoanLogic.SetTransaction(t);
            return t;
        }

        [Fact]
        public void ReferenceDataIsReadAndLoadedAtStart()
        {
            TestDb.LogIn();
            var groups = LoanLogic.GetGoodsGroup();
            // Group names must already be in ordinal order.
            Assert.Equal(groups.Select(g => g.Name).OrderBy(n => n, StringComparer.Ordinal), groups.Select(g => g.Name));
            Assert.Contains(groups, g => g.Name == "Gold");
            Assert.Contains(LoanLogic.GetGoodsGroupDetailInfos(), i => i.GoodsGroupID == 1 && i.DetailInfoID == "Purity");
            Assert.Contains(LoanLogic.GetGoodsGroupDetailValues(), v => v.DetailInfoID == "Purity" && v.Name == "24K");
            var times = LoanLogic.GetLoanTimes();
            Assert.Equal(times.Select(t => t.Value).OrderBy(v => v), times.Select(t => t.Value));
            var tiers = LoanLogic.GetInterestConfigs();
            Assert.Equal(tiers.Select(t => t.BeginAmount).OrderBy(v => v), tiers.Select(t => t.BeginAmount));
            Assert.Contains(LoanLogic.GetLoanConfigurations(), c => c.ConfigurationID == "ReportBillType");

            // Emptying the cached loan times makes the reload below observable.
            Configuration.LoanTimes = new List<LoanTime>();
            LoanLogic.SetLoanDefaultValues();
            Assert.Equal(times.Count, Configuration.LoanTimes.Count);
            // MinLoanDay is the smallest configured loan time.
            Assert.Equal(times.Min(t => t.Value), Configuration.MinLoanDay);
            Assert.Equal(tiers.Count, Configuration.LoanInterestConfigs.Count);
            Assert.Equal("Bill", Configuration.ReportBillType);

            var makers = LoanLogic.GetManufacturer();
            Assert.True(makers.FindIndex(m => m.Id == "TOYOTA") < makers.FindIndex(m => m.Id == "HYUNDAI"));   // ViewOrder descending
            Assert.Equal(new[] { "Land Cruiser", "Prius" }, LoanLogic.GetAutoMark("TOYOTA").Select(m => m.Name));
            Assert.Equal(new[] { "Diesel", "Gasoline", "Hybrid" }, LoanLogic.GetFuelType().Select(l => l.LookupName));
            Assert.Equal(new[] { "Automatic", "Manual" }, LoanLogic.GetEngine().Select(l => l.LookupName));
            Assert.Equal(new[] { "Fabric", "Leather" }, LoanLogic.GetMaterial().Select(l => l.LookupName));
        }

        [Fact]
        public void SetLoanBillWritesTheLoanAndEverythingThatGoesWithIt()
        {
            var date = new DateTime(2031, 3, 2);
            var goods = new List<BillGoods>
            {
                new BillGoods { GoodsGroupID = 1, GoodsName = "Ring", GoodsQty = 1, Cost = 900, Status = "", SaleStatus = "",
                    DetailValues = new List<BillGoodsDetailValue> { new BillGoodsDetailValue { DetailInfoID = "Purity", DetailID = "24K" } } },
                new BillGoods { GoodsGroupID = 1, GoodsName = "Chain", GoodsQty = 1, Cost = 500, Status = "", SaleStatus = "", DetailValues = new List<BillGoodsDetailValue>() },
            };
            // The "F" series is read before the loan so its advance can be checked.
            var lastF = SystemLogic.GetInvoiceNumberLoan1("F")[0];
            var bill = MakeLoan(date, 1000, goods: goods, pictures: new List<BillPicture> { new BillPicture { Picture = new byte[] { 1, 2, 3 } } });

            var db = new AxiomDataContext();
            var saved = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            // IsMultiGoods is 'Y' because two goods are passed.
            Assert.Equal(("F", date, -1, 'Y'), (saved.Status, saved.BeginDate.Value, saved.ContactStatus, saved.IsMultiGoods));
            Assert.Equal(lastF + 1, SystemLogic.GetInvoiceNumberLoan1("F")[0]);

            var trans = db.OtherTransactions.Where(t => t.BillHdrID == bill.BillHdrID && t.BillDate == date).ToList();
            var tranId = Assert.Single(trans).TranID;
            Assert.True(tranId > 0);
            // The loan's cash movement is type "F" for the loan amount, numbered with the new "F"
            // value.
            Assert.Equal(("F", 1000m, lastF + 1), (trans[0].Type, trans[0].Amount, trans[0].BillNo));
            var history = Assert.Single(LoanLogic.GetLoanPaymentHistory(bill.BillHdrID));
            Assert.Equal(("F", 1000m, tranId, bill.EndDate), (history.HistoryType, history.PaymentAmount, history.TranID, history.EndDate));
            Assert.NotNull(Day(date));
            Assert.NotNull(Day(bill.EndDate));   // the alert touches the due day; "F" moves no counter (SetLoanDailyAlert knows "CreateLoan")

            var borrower = LoanLogic.GetBorrowerInfo(bill.RegisterNo);
            // First loan of this borrower: both counters are 1.
            Assert.Equal((1, 1, "Bat"), (borrower.BeforeLoanCount, borrower.IsActiveLoan, borrower.Name));
            Assert.Equal("Bill", LoanLogic.GetBillPrintInfo(bill.BillHdrID).ReportBillType);
            Assert.Null(LoanLogic.GetBillPrintInfo(-1));

            var billGoods = LoanLogic.GetBillGoods(bill.BillHdrID);
            // Goods are numbered per bill from 1 in list order.
            Assert.Equal(new[] { 1, 2 }, billGoods.Select(g => g.GoodsID));
            Assert.Equal("24K", Assert.Single(billGoods[0].DetailValues).DetailID);
            Assert.Empty(billGoods[1].DetailValues);

            var pictures = LoanLogic.GetBillPicture(new List<int> { bill.BillHdrID });
            // Result set 0 holds the bill headers and set 1 the pictures.
            Assert.Equal(bill.BillNo, Assert.Single(pictures.GetListObject<BillHdr>(0)).BillNo);
            Assert.Equal(new byte[] { 1, 2, 3 }, Assert.Single(pictures.GetListObject<BillPicture>(1)).Picture);
            // Saving replaces the bill's pictures: afterwards only the bytes 7 and 8 remain.
            LoanLogic.SaveBillPicture(bill.BillHdrID, new List<BillPicture> { new BillPicture { Picture = new byte[] { 7 } }, new BillPicture { Picture = new byte[] { 8 } } });
            Assert.Equal(new byte[] { 7, 8 }, LoanLogic.GetBillPicture(new List<int> { bill.BillHdrID }).GetListObject<BillPicture>(1).Select(p => p.Picture[0]));

            // The same borrower again: the counters grow, the loan amount left is the loan's.
            var second = MakeLoan(date, 500, bill.RegisterNo);
            borrower = LoanLogic.GetBorrowerInfo(bill.RegisterNo);
            Assert.Equal((2, 2), (borrower.BeforeLoanCount, borrower.IsActiveLoan));
            Assert.Equal(500m, LoanLogic.GetLoanAmount(second.BillHdrID));
            // An unknown bill gives 0 rather than an error, while the look-ups below give null.
            Assert.Equal(0m, LoanLogic.GetLoanAmount(-1));
            Assert.Equal(second.BillHdrID, LoanLogic.GetLoanBillHdr(second.BillNo).BillHdrID);
            Assert.Null(LoanLogic.GetLoanBillHdr("no such bill"));
            Assert.Null(LoanLogic.GetBorrowerInfo("no such borrower"));
        }

        [Fact]
        public void NumbersTranIdsAndBillNumbers()
        {
            TestDb.LogIn();
            var db = new AxiomDataContext();
            // Each call on the same context hands out the next number.
            var first = LoanLogic.GetNextTranId(db);
            Assert.Equal(first + 1, LoanLogic.GetNextTranId(db));

            // A bill number one above the current maximum makes the new loan the maximum.
            var next = LoanLogic.GetMaxBillNo() + 1;
            MakeLoan(new DateTime(2031, 4, 1), 100, billNo: next.ToString());
            Assert.Equal(next, LoanLogic.GetMaxBillNo());

            // SetBillNo sets the "SALE_INVOICE" counter to the given value.
            LoanLogic.SetBillNo("123");
            Assert.Equal(123, SystemLogic.GetInvoiceNumberLoan1("SALE_INVOICE")[0]);
        }

        [Fact]
        public void SearchLoanRegisterFindsByBillNumberAndByRegisterNumber()
        {
            var date = new DateTime(2031, 5, 1);
            var regNo = "RG" + Unique();
            var first = MakeLoan(date, 1000, regNo);
            var second = MakeLoan(date, 700, regNo);

            // By bill number: one loan, with borrower, goods group and the days as of the given date.
            var found = Assert.Single(LoanLogic.SearchLoanRegister("Deposit", first.BillNo, date.AddDays(40)));
            Assert.Equal((first.BillHdrID, "Gold", "DorjBat", "99001122"), (found.BillHdr.BillHdrID, found.GoodsGroupName, found.BorrowerName, found.BorrowerPhone));
            // As of 40 days after the bill date: LoanDay is 40 and LossDay is 40 less the loan's
            // 30 days, i.e. 10.
            Assert.Equal((40, 10), (found.LoanDay, found.LossDay));

            // By register number (any case, dashes left out): both loans, without the days.
            var both = LoanLogic.SearchLoanRegister("Register", "r-" + regNo.Substring(1).ToLower(), date);
            Assert.Equal(new[] { first.BillHdrID, second.BillHdrID }, both.Select(p => p.BillHdr.BillHdrID).OrderBy(id => id));
            Assert.Empty(LoanLogic.SearchLoanRegister("Deposit", first.BillNo, date, true));   // not an "Auto" installment loan

            // Forfeited loans drop out when several match; when all are forfeited the search refuses.
            var db = new AxiomDataContext();
            db.BillHdrs.Single(b => b.BillHdrID == first.BillHdrID).Status = "Forfeit";
            db.SubmitChanges();
            // With one loan forfeited, only the other is returned.
            Assert.Equal(second.BillHdrID, Assert.Single(LoanLogic.SearchLoanRegister("Register", regNo, date.AddDays(1))).BillHdr.BillHdrID);
            db.BillHdrs.Single(b => b.BillHdrID == second.BillHdrID).Status = "Forfeit";
            db.SubmitChanges();
            // The refusal is a plain Exception.
            Assert.Throws<Exception>(() => LoanLogic.SearchLoanRegister("Register", regNo, date));
        }

        [Fact]
        public void GetLoanInfoAndPaymentHistories()
        {
            var bill = MakeLoan(new DateTime(2031, 6, 1), 800);
            var info = LoanLogic.GetLoanInfo(bill.BillHdrID);
            // A new loan reports status "F" and the location set in MakeLoan.
            Assert.Equal((bill.BillNo, "Gold", 800m, "F", "Safe"), (info.BillNo, info.GoodsGroupName, info.LoanAmount, info.LoanStatus, info.GoodsLocation));
            Assert.Equal((bill.RegisterNo, "Bat", "Dorj"), (info.Borrower.RegisterNo, info.Borrower.Name, info.Borrower.LastName));
            Assert.Equal((bill.BillDate, bill.EndDate, bill.EndDate), (info.StartDate, info.EndDate, info.FirstEndDate));
            // The single history row from the loan itself has no status.
            Assert.Null(Assert.Single(info.PaymentHistory).Status);

            // Extensions (L10...) and the closing payment (L1PAY...) are picked out by their history type.
            var db = new AxiomDataContext();
            // History rows are inserted directly: two extensions at 10 and 20 days and a closing
            // payment at 30 days, all with zero amount.
            foreach (var (type, days, amount) in new[] { ("L10", 10, 0m), ("L10", 20, 0m), ("L1PAY", 30, 0m) })
            {
                db.PaymentHistories.InsertOnSubmit(new PaymentHistory { BillHdrID = bill.BillHdrID, HistoryType = type, HistoryDate = bill.BillDate.AddDays(days),
                    PaymentAmount = amount, BeginDate = bill.BillDate, EndDate = bill.EndDate.AddDays(days), CreatedDate = DateTime.Now });
            }
            db.SubmitChanges();
            // Only the two extension rows come back, in date order.
            Assert.Equal(new[] { 10, 20 }, LoanLogic.GetLoanPaymentHistoryExtend(bill.BillHdrID).Select(h => (h.HistoryDate - bill.BillDate).Days));
            Assert.Equal(bill.BillDate.AddDays(30), LoanLogic.GetLoanPaymentHistoryClose(bill.BillHdrID).HistoryDate);
            Assert.Null(LoanLogic.GetLoanPaymentHistoryClose(-1));
            // Nothing left to pay and nothing paid: the last such row is the closing one.
            Assert.Equal("ЗЭЭЛ ХААГДСАН", LoanLogic.GetLoanInfo(bill.BillHdrID).PaymentHistory.Last().Status);
            // With no history rows the loan still loads; its first end date is the loan's own.
            db.PaymentHistories.DeleteAllOnSubmit(db.PaymentHistories.Where(h => h.BillHdrID == bill.BillHdrID));
            db.SubmitChanges();
            // FirstEndDate falls back to the bill's EndDate.
            Assert.Equal(bill.EndDate, LoanLogic.GetLoanInfo(bill.BillHdrID).FirstEndDate);
        }

        [Fact]
        public void GraphicLoanWithContractScheduleAndLateFee()
        {
            TestDb.LogIn();
            var date = new DateTime(2031, 7, 1);
            var bill = new BillHdr
            {
                BillNo = Unique(), BillDate = date, RegisterNo = "RG" + Unique(), LoanDay = 90, GoodsGroupID = 3, GoodsName = "Car", GoodsQty = 1,
                Cost = 5000, EndDate = date.AddDays(90), LoanAmount = 1200, MonthRate = 3, LostDayRate = 0.5m, WaitDay = 5,
                CalcType = "1", LoanType = "C", RateCalcType = "M",
            };
            // A three-month contract with monthly payments for the full 1200.
            var contract = new BillContract { ContractDate = date, LoanAmount = 1200, DurationMonth = 3, PaymentFrequency = "M", RateDay = "1", IsBankCalculation = "N", IsAmountRound = "N" };
            // Three instalments of 400, due every 30 days, add up to the loan amount.
            var schedules = Enumerable.Range(1, 3).Select(i => new PaymentSchedule
                { ScheduleDate = date.AddDays(30 * i), LoanDay = 30, LoanAmount = 1200, GiveLoanAmount = 400, TotalAmount = 400, Status = "N" }).ToList();
            // As in MakeLoan, cash is booked first so the day book can lend.
            Income(date, 1200);
            LoanLogic.SetGraphicLoan(bill, new Borrower { RegNo = bill.RegisterNo, Name = "Tuya", LastName = "Bold" }, contract, schedules);

            var db = new AxiomDataContext();
            Assert.Equal(("F", 1), (db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID).Status, LoanLogic.GetBorrowerInfo(bill.RegisterNo).BeforeLoanCount));
            // The schedules are linked to the BillContractID that SetGraphicLoan filled on the
            // contract.
            Assert.Equal(3, db.PaymentSchedules.Count(s => s.BillHdrID == bill.BillHdrID && s.BillContractID == contract.BillContractID));
            Assert.Equal(1200m, db.OtherTransactions.Single(t => t.BillHdrID == bill.BillHdrID && t.Type == "F").Amount);

            // Ten days after the first due date, five past the wait: the first instalment is due with a late fee.
            var dtl = LoanLogic.GetGraphicLoanDtl(bill.BillHdrID, bill.RegisterNo, date.AddDays(40));
            Assert.Equal((1200m, "Tuya", contract.BillContractID), (dtl.BalanceAmount, dtl.Borrower.Name, Assert.Single(dtl.Contracts).BillContractID));
            // Only the first unpaid instalment is ticked for payment.
            Assert.Equal(new[] { "Y", "N", "N" }, dtl.GraphicPayments.Select(p => p.Checked));
            // 400 × 3.5% is 14, over 30 days is about 0.467, times 5 days about 2.33, rounded up
            // to 3; 400 + 3 gives 403.
            var due = dtl.GraphicPayments[0];
            Assert.Equal((date.AddDays(30), 5, 3m, 403m), (due.MustPaymentDate, due.LossDay, due.LossAmount, due.PersonTotalAmount));   // 400 * 3.5% / 30 * 5 rounded up

            // Before the first due date: only the first instalment can be paid, without fee.
            dtl = LoanLogic.GetGraphicLoanDtl(bill.BillHdrID, bill.RegisterNo, date.AddDays(10));
            Assert.Equal(new[] { "Y", "N", "N" }, dtl.GraphicPayments.Select(p => p.Checked));
            // Before the due date there are no loss days, so only the 400 instalment is due.
            Assert.Equal((0, 400m), (dtl.GraphicPayments[0].LossDay, dtl.GraphicPayments[0].PersonTotalAmount));
        }

        [Fact]
        public void SetTransactionInsertsAndUpdatesAndTheDayBookFollows()
        {
            TestDb.LogIn();
            var date = new DateTime(2031, 8, 3);
            var last02 = SystemLogic.GetInvoiceNumberLoan1("02")[0];
            var t = Income(date, 300);
            // SetTransaction fills the new TransactionID.
            Assert.True(t.TransactionID > 0);
            Assert.Equal(last02 + 1, SystemLogic.GetInvoiceNumberLoan1("02")[0]);
            // The first income of the day sets both the cash and the other-income total to 300.
            Assert.Equal((300m, 300m), (Day(date).CashAmount, Day(date).OtherIncomeAmount));

            LoanLogic.SetTransaction(new OtherTransaction { TransactionID = t.TransactionID, Type = "OutcomeOther", Amount = 50, BillDate = date, Note = "changed" });
            var saved = new AxiomDataContext().OtherTransactions.Single(o => o.TransactionID == t.TransactionID);
            Assert.Equal(("OutcomeOther", 50m, "changed"), (saved.Type, saved.Amount, saved.Note));
            // Traced: 300 − 300 − 50 gives cash −50; outcome 300 + 50 gives 350.
            Assert.Equal((-50m, 350m), (Day(date).CashAmount, Day(date).OtherOutcomeAmount));   // the old 300 taken back under 應收, then the 50 paid out

            // -1 is stored as 0; other negative amounts are not stored, but the day book still moves.
            var zero = Income(date, -1);
            Assert.Equal(0m, new AxiomDataContext().OtherTransactions.Single(o => o.TransactionID == zero.TransactionID).Amount);
            var count = new AxiomDataContext().OtherTransactions.Count();
            Income(date, -20);
            Assert.Equal(count, new AxiomDataContext().OtherTransactions.Count());
            // Traced: −50, plus nothing for the −1, minus 20 for the −20, gives −70.
            Assert.Equal(-70m, Day(date).CashAmount);

            // A new day starts with the cash of the day before.
            Income(date.AddDays(1), 1);
            // −70 carried over plus 1 gives −69.
            Assert.Equal(-69m, Day(date.AddDays(1)).CashAmount);

            // A receivable changed into an overpayment: the 40 it paid out comes back, then the 40 comes in.
            var rcv = Income(date.AddDays(1), 40, "應收");
            LoanLogic.SetTransaction(new OtherTransaction { TransactionID = rcv.TransactionID, Type = "多收", Amount = 40, BillDate = date.AddDays(1), Note = "changed" });
            // Traced: −69 − 40 = −109 when booked as a receivable, then + 40 + 40 = −29 after the
            // change.
            Assert.Equal(-29m, Day(date.AddDays(1)).CashAmount);
        }

        [Fact]
        public void GetLoanTransactionAndGetRcvListFilterByTypeAndDate()
        {
            var user = TestDb.LogIn();
            var date = new DateTime(2031, 9, 4);
            // Unique type names keep other runs' rows out of the filters.
            var rcv = Income(date, 40, "應收" + Unique());
            var more = Income(date, 60, "多收" + Unique());
            var types = new List<string> { rcv.Type, more.Type };

            // A null bill number, empty type and 0 apply no extra filter, so both rows come back.
            var all = LoanLogic.GetLoanTransaction(null, types, date, date, "", 0);
            Assert.Equal(new[] { rcv.TransactionID, more.TransactionID }, all.Select(x => x.TransactionID).OrderBy(id => id));
            var only = Assert.Single(LoanLogic.GetLoanTransaction(rcv.BillNo.ToString(), types, date, date, "應收", 0));
            Assert.Equal((rcv.TransactionID, 40m, user.UserID), (only.TransactionID, only.Amount, only.CreatedBy));
            Assert.Equal(more.TransactionID, Assert.Single(LoanLogic.GetLoanTransaction("", types, date, date, "多收", 0)).TransactionID);
            // A type that matches neither row gives an empty list.
            Assert.Empty(LoanLogic.GetLoanTransaction("", types, date, date, "調整", 0));
            Assert.Empty(LoanLogic.GetLoanTransaction("", types, date.AddDays(1), date.AddDays(2), "", 0));
            Income(date, 70, Data.Loan.LoanTransType.PAYOUT);   // a loan payout is money paid out
            var payout = Assert.Single(LoanLogic.GetLoanTransaction("", new List<string> { Data.Loan.LoanTransType.PAYOUT }, date, date, "", 0));
            // A payout shows in the outcome column, not the income one.
            Assert.Equal((0m, 70m), (payout.IncomeAmount, payout.OutcomeAmount));

            var list = LoanLogic.GetRcvList(new List<string> { rcv.Type }, date, date, null);
            // CreatorName is the logged-in test user's name.
            Assert.Equal((rcv.TransactionID, "Tester"), (Assert.Single(list).TransactionID, list[0].CreatorName));
            Assert.Empty(LoanLogic.GetRcvList(new List<string> { rcv.Type }, date, date, new List<int> { user.UserID + 1 }));   // another employee's only
        }

        [Fact]
        public void DayBookChecksCashAndClosedDays()
        {
            TestDb.LogIn();
            var date = new DateTime(2031, 10, 5);
            Income(date, 100);
            // 500 is more than the day's 100 in cash.
            var ex = Assert.Throws<Exception>(() => LoanLogic.SetLoanDailyBalance("CreateLoan", date, 500));
            Assert.Contains("ไม่พอ", ex.Message);   // not enough cash
            LoanLogic.SetLoanDailyBalance("CreateLoan", date, 60);
            // 100 − 60 leaves 40 in cash; 60 is lent and the loan counter goes to 1.
            Assert.Equal((40m, 60m, 1), (Day(date).CashAmount, Day(date).GiveLoanAmount, Day(date).CreateLoanCount));

            LoanLogic.SetLoanDailyAlert("CreateLoan", date);
            LoanLogic.SetLoanDailyAlert("CancelLoan", date);
            // After both alerts the warning count is 1 and the must-pay count 0.
            Assert.Equal((1, 0), (Day(date).WarningLoanCount, Day(date).MustPaidLoanCount));

            var next = date.AddDays(1);
            Income(next, 10);
            WithDaysToClose(() =>
            {
                ex = Assert.Throws<Exception>(() => LoanLogic.SetLoanDailyBalance("IncomeOther", next, 5));
                Assert.Contains("05/10/2031 ยังไม่ปิด", ex.Message);   // the day before is not closed
                CloseDay(date);
                LoanLogic.SetLoanDailyBalance("IncomeOther", next, 5);
                LoanLogic.SetLoanDailyBalance("IncomeOther", next.AddHours(10), 5);   // a time of day: the day before is still found closed
            });
            // 40 carried from the day before, plus 10, 5 and 5, gives 60.
            Assert.Equal(60m, Day(next).CashAmount);
            LoanLogic.SetLoanDailyBalance("IncomeOther", next.AddDays(1).AddHours(9), 1);   // a new day takes the day before's cash
            // 60 carried plus 1 gives 61.
            Assert.Equal(61m, Day(next.AddDays(1)).CashAmount);
            Assert.True(LoanLogic.IsClosedDay(date));
            Assert.False(LoanLogic.IsClosedDay(next));

            ex = Assert.Throws<Exception>(() => LoanLogic.SetLoanDailyBalance("IncomeOther", date, 5));
            Assert.Contains("05/10/2031 ปิดแล้ว", ex.Message);   // the day is closed
            // The final true lets the closed day be changed: 40 + 5 gives 45.
            LoanLogic.SetLoanDailyBalance("IncomeOther", date, 5, true);
            Assert.Equal(45m, Day(date).CashAmount);
        }

        [Fact]
        public void BorrowerFromTheLoanBookAndFromTheCentralRegister()
        {
            var bill = MakeLoan(new DateTime(2031, 11, 1), 100);
            Assert.Equal("Dorj", LoanLogic.GetBorrowerInfo(bill.RegisterNo).LastName);

            var regNo = "PR" + Unique();
            // The central register is a separate data context from the loan book.
            var central = new BaseDataContext();
            central.Persons.InsertOnSubmit(new Person { RegNo = regNo, FirstName = "Saraa", LastName = "Gan", Gender = "F", Phone1 = "88112233" });
            central.SubmitChanges();
            var person = LoanLogic.GetBorrowerInfoBase(regNo);
            Assert.Equal(("Saraa", "Gan", "88112233"), (person.FirstName, person.LastName, person.Phone1));
            Assert.Null(LoanLogic.GetBorrowerInfoBase("no such person"));
        }

        [Fact]
        public void SetSmsPaymentRefusesABadConfirmation()
        {
            MakeLoan(new DateTime(2031, 12, 1), 100);
            // Text that is too short is refused with the first message.
            var ex = Assert.Throws<Exception>(() => LoanLogic.SetSmsPayment("short"));
            Assert.Equal("SMS Бүртгэлийн файл файл буруу байна !", ex.Message);
            ex = Assert.Throws<Exception>(() => LoanLogic.SetSmsPayment("ABCDEFGHIJKL" + "FFFF"));   // 65535 sent messages do not match
            Assert.Equal("SMS Мессэжийн тоо болон Текст таарахгүй байна !", ex.Message);
        }
    }
}
