using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.BusinessLogic;
using Super.Account.Manager.Data;
using Super.Account.Manager.Data.Loan;
using Xunit;

namespace Super.Account.Manager.Tests
{
    /// <summary>Area 11: dashboards (A14) and the profit report (A15), on loans and transactions the loan jobs wrote.</summary>
    public class DashboardTests
    {
        static OtherTransaction Entry(DateTime date, string type, decimal amount)
        {
            var t = new OtherTransaction { Type = type, Amount = amount, BillDate = date, BillNo = SystemLogic.GetInvoiceNumberLoan1("02")[0], Note = type };
            LoanLogic.SetTransaction(t);
            return t;
        }

        static BillHdr LoanWithBillMoney(DateTime date, decimal amount, decimal billMoney, string billNo)
        {
            TestDb.LogIn();
            var bill = new BillHdr
            {
                BillNo = billNo, BillDate = date, RegisterNo = "RG" + LoanTests.Unique(), LoanDay = 30, GoodsGroupID = 1, GoodsName = "Ring", GoodsQty = 1,
                Cost = amount * 2, EndDate = date.AddDays(30), LoanAmount = amount, MonthRate = 3, CalcType = "1", LoanType = "P", RateCalcType = "M",
                BillMoney = billMoney, GiveBillMoney = billMoney,
            };
            LoanLogic.SetLoanBill(bill, null, new Borrower { RegNo = bill.RegisterNo, Name = "Bat" }, null, true, null);
            return bill;
        }

        [Fact]
        public void PieChartShowsTheDaysCashAndTheOpenLoansWithTheirInterest()
        {
            TestDb.LogIn();
            var date = new DateTime(2045, 2, 1);
            var before = LoanLogic.GetDashboardPieChartData(date).Select(d => d.ArgumentValue).ToList();
            Entry(date, "IncomeOther", 500);
            LoanTests.MakeLoan(date, 1000);   // new (status "F"): 30 days at 3% a month

            var after = LoanLogic.GetDashboardPieChartData(date).Select(d => d.ArgumentValue).ToList();
            Assert.Equal(5, after.Count);
            Assert.Equal(500m, after[0]);   // the day's cash
            Assert.Equal((0m, 0m, 1000m, 30m), (after[1] - before[1], after[2] - before[2], after[3] - before[3], after[4] - before[4]));
        }

        [Fact]
        public void LineChartSumsTheMonthsTransactionsAndClosedLoans()
        {
            var march = new DateTime(2046, 3, 15);
            LoanTests.MakeLoan(new DateTime(2046, 3, 5), 1000);

            var coll = LoanLogic.GetDashboardLineChartData(march);
            var hash = (HashMap)coll.One;
            var days = coll.GetListObject<DashboardInfo>(0);
            Assert.Equal(Enumerable.Range(1, 31).Select(d => new DateTime(2046, 3, d)), days.Select(d => d.InvDate));
            Assert.Equal(-1000m, hash.Get("AllBeginAmount"));   // the month's loans out
            Assert.Equal(0m, hash.Get("BeginAmount"));          // nothing in February
        }

        [Fact]
        public void BarChartSumsOrCountsTheOpenLoansOfEachGoodsGroup()
        {
            TestDb.LogIn();
            Func<string, string, decimal> gold = (type, status) => LoanLogic.GetDashboardBarChartData(type, status).SingleOrDefault(d => d.ArgumentId == "Gold")?.ArgumentValue ?? 0;
            var before = new[] { gold("Amount", "Active"), gold("Count", "Active"), gold("Amount", "Open"), gold("Count", "Open") };
            LoanTests.MakeLoan(DateTime.Today, 700);
            LoanTests.MakeLoan(DateTime.Today.AddDays(1), 900);   // dated tomorrow: not yet on the chart

            var after = new[] { gold("Amount", "Active"), gold("Count", "Active"), gold("Amount", "Open"), gold("Count", "Open") };
            Assert.Equal(new[] { 700m, 1m, 700m, 1m }, after.Zip(before, (a, b) => a - b));
        }

        [Fact]
        public void ProfitReportAddsUpIncomeAndOutcomeOfThePeriod()
        {
            TestDb.LogIn();
            var from = new DateTime(2045, 4, 1);
            LoanWithBillMoney(from.AddDays(1), 1000, 15, "450401");
            LoanWithBillMoney(from.AddDays(2), 1000, 25, "4504021");
            Entry(from.AddDays(3), "R", 300);
            Entry(from.AddDays(4), "S", 700);
            Entry(from.AddMonths(1), "S", 99);   // next month

            var all = LoanLogic.GetReportProfit(from, from.AddMonths(1).AddDays(-1));
            Assert.Equal((40m, 300m, 700m, 0m), (all.BillMoneyAmount, all.OutcomeRent, all.OutcomeSalary, all.OutcomeOther));
            Assert.Equal((40m, 1000m, -960m), (all.TotalIncome, all.TotalOutcome, all.Total));

            var sixDigits = LoanLogic.GetReportProfit(from, from.AddMonths(1).AddDays(-1), 6);   // income of the bills with 6-digit numbers only
            Assert.Equal((15m, 1000m), (sixDigits.BillMoneyAmount, sixDigits.TotalOutcome));
        }
    }
}
