using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Super.Account.Manager.BusinessLogic;
using Super.Account.Manager.Common;
using Super.Account.Manager.Data;
using Super.Account.Manager.Data.Loan;
using Xunit;

namespace Super.Account.Manager.Tests
{
    /// <summary>Dashboards and the profit report, on loans and transactions the loan jobs wrote.</summary>
    public class DashboardTests
    {
        /// <summary>A payment as the payment screen makes it: principal, interest and late fee paid, extended 30 days or closed.</summary>
        internal static void Pay(BillHdr bill, DateTime date, decimal give, decimal interest, bool completed = false, decimal loss = 0, decimal billMoney = 0, bool isBillGive = true)
        {
            var request = PayTests.Request(bill, date, give, interest, completed);
            request.LossAmount = loss;
            request.GiveBillMoney = billMoney;
            // With isBillGive false, the bill form's loss price (BillMoneyLoss) is charged, as the
            // profit report test shows.
            LoanLogic.SetLoanPayment(request, null, isBillGive: isBillGive);
        }

        internal static DateTime FirstOfLastMonth => new DateTime(DateTime.Today.AddMonths(-1).Year, DateTime.Today.AddMonths(-1).Month, 1);

        [Fact]
        public void PieChartShowsTheDaysCashAndTheOpenLoansWithTheirInterest()
        {
            TestDb.LogIn();
            var date = new DateTime(2047, 2, 1);
            // Other tests share the database, so every value except the day's cash is compared as
            // a difference.
            var before = LoanLogic.GetDashboardPieChartData(date).Select(d => d.ArgumentValue).ToList();
            LoanTests.Income(date, 500);
            var bill = LoanTests.MakeLoan(date, 1000);   // new (status "F"): 30 days at 3% a month

            var after = LoanLogic.GetDashboardPieChartData(date).Select(d => d.ArgumentValue).ToList();
            Assert.Equal(5, after.Count);
            // This value is absolute, so no other test may put cash on this date.
            Assert.Equal(500m, after[0]);   // the day's cash
            // Worked example: a new loan of 1000 at 3% a month for 30 days adds 1000 principal and
            // 30 interest.
            Assert.Equal((0m, 0m, 1000m, 30m), (after[1] - before[1], after[2] - before[2], after[3] - before[3], after[4] - before[4]));

            // Paying 200 principal and 4 interest on day 4 leaves 800 extended. 3% of 800 is 24,
            // and the loan drops out of the new-loan values.
            Pay(bill, date.AddDays(4), 200, 4);   // part paid and extended ("NotEnded"): 800 for 30 days
            after = LoanLogic.GetDashboardPieChartData(date).Select(d => d.ArgumentValue).ToList();
            Assert.Equal((800m, 24m, 0m, 0m), (after[1] - before[1], after[2] - before[2], after[3] - before[3], after[4] - before[4]));
            // Each value under its own caption: the loans' principal in, then their interest (profit in progress).
            Assert.Equal("ប្រាក់បញ្ចូលសរុប|ផលចំណេញក្នុងដំណើរការ", string.Join("|", LoanLogic.GetDashboardPieChartData(date).Skip(1).Take(2).Select(d => d.ArgumentId)));
        }

        [Fact]
        public void LineChartSumsTheMonthsTransactionsAndClosedLoans()
        {
            // Loans and payments of last month would end later tests' trial: this test rolls its rows back.
            using (new TransactionScope())
            {
                TestDb.LogIn();
                var today = DateTime.Today;
                // Returns the month totals and today's daily row.
                Func<(HashMap, DashboardInfo)> chart = () =>
                {
                    var coll = LoanLogic.GetDashboardLineChartData(today);
                    return ((HashMap)coll.One, coll.GetListObject<DashboardInfo>(0).Single(d => d.InvDate == today));
                };
                var (before, beforeDay) = chart();
                var old = LoanTests.MakeLoan(FirstOfLastMonth, 1000);
                // Pays 200 principal and 30 interest on day 10, then closes with 800 principal, 10
                // interest and a late fee of 5.
                Pay(old, FirstOfLastMonth.AddDays(9), 200, 30);
                Pay(old, FirstOfLastMonth.AddDays(19), 800, 10, true, 5);
                var bill = LoanTests.MakeLoan(today, 600);
                Pay(bill, today, 600, 20, true);

                var (after, day) = chart();
                Func<string, decimal> grew = key => (decimal)after.Get(key) - (decimal)before.Get(key);
                // Last month: interest 40 and loan out 1000, closed loans' interest 40, principal back 800, late fee 5.
                Assert.Equal((-920m, 800m, 5m), (grew("BeginAmount"), grew("InProgressAmount"), grew("TotalLoanIn")));
                // This month: 600 out and back, interest 20 paid on a loan closed today.
                Assert.Equal((600m, 20m, 20m, 20m, 20m), (grew("InCome"), grew("TotalLoanOut"), grew("AllBeginAmount"), grew("AllOutIncomeAmount"), grew("AllOutIncomeLendAmount")));
                Assert.Equal((20m, 20m), (day.IncomeAmount - beforeDay.IncomeAmount, day.InterestLoanAmount - beforeDay.InterestLoanAmount));
                // The daily list has one row for each day of the month.
                Assert.Equal(DateTime.DaysInMonth(today.Year, today.Month), LoanLogic.GetDashboardLineChartData(today).GetListObject<DashboardInfo>(0).Count);
            }
        }

        [Fact]
        public void BarChartSumsOrCountsTheOpenLoansOfEachGoodsGroup()
        {
            TestDb.LogIn();
            // A group with no open loans is missing from the chart and counts as 0.
            Func<string, string, decimal> gold = (type, status) => LoanLogic.GetDashboardBarChartData(type, status).SingleOrDefault(d => d.ArgumentId == "Gold")?.ArgumentValue ?? 0;
            var before = new[] { gold("Amount", "Active"), gold("Count", "Active"), gold("Amount", "Open"), gold("Count", "Open") };
            LoanTests.MakeLoan(DateTime.Today, 700);
            LoanTests.MakeLoan(DateTime.Today.AddDays(1), 900);   // dated tomorrow: not yet on the chart

            var after = new[] { gold("Amount", "Active"), gold("Count", "Active"), gold("Amount", "Open"), gold("Count", "Open") };
            // Both "Active" and "Open" grow by the 700 loan and one count.
            Assert.Equal(new[] { 700m, 1m, 700m, 1m }, after.Zip(before, (a, b) => a - b));
        }

        [Fact]
        public void ProfitReportAddsUpIncomeAndOutcomeOfThePeriod()
        {
            // Loans of last month would end later tests' trial: this test rolls its rows back.
            using (new TransactionScope())
            {
                var from = FirstOfLastMonth;
                // A length of 0 takes all bills. A length of 6 takes only bills whose number has
                // six digits.
                Func<int, decimal[]> report = length =>
                {
                    var r = LoanLogic.GetReportProfit(from, DateTime.Today, length);
                    return new[] { r.InterestAmount, r.LossAmount, r.BillMoneyAmount, r.BillMoneyLossAmount, r.GoodsSaleAmount, r.OutcomeRent, r.OutcomeSalary, r.TotalIncome, r.TotalOutcome, r.Total };
                };
                TestDb.LogIn();
                var before = new[] { report(0), report(6) };
                var db = new AxiomDataContext();
                // The setting change is rolled back with the transaction scope.
                db.LoanConfigurations.Single(c => c.ConfigurationID == "BillMoneyLoss").Value = "7";   // the bill form's loss price
                db.SubmitChanges();
                // "450401" has six digits and "4504021" has seven, so only the first is in the
                // six-digit report.
                var six = LoanTests.MakeLoan(from, 1000, billNo: "450401", billMoney: 15);
                var seven = LoanTests.MakeLoan(from, 1000, billNo: "4504021", billMoney: 25);
                Pay(six, from.AddDays(5), 1000, 30, true, 5, 4, isBillGive: false);   // closed without its bill form: its loss price 7 is paid
                // The sold price, 1300, is what counts as goods sale income.
                LoanLogic.SetLoanSale(new List<LoanListData> { new LoanListData { BillHdr = new BillHdr { BillHdrID = seven.BillHdrID, SalePrice = 1500, SoldPrice = 1300 }, Status = ConstantCode.BillHdrStatusIsSale, TotalGiveAmount = 1000 } });
                // Outcome type "R" is counted as rent and "S" as salary.
                LoanTests.Income(from.AddDays(3), 300, "R");
                LoanTests.Income(from.AddDays(4), 700, "S");
                LoanTests.Income(DateTime.Today.AddDays(1), 99, "S");   // after the period

                var all = report(0).Zip(before[0], (a, b) => a - b);
                // Worked numbers: bill money is 15 + 25 + 4 = 44. Income is 30 + 5 + 44 + 7 + 1300
                // = 1386, outcome is 300 + 700 = 1000, and the total is 386.
                Assert.Equal(new[] { 30m, 5m, 44m, 7m, 1300m, 300m, 700m, 1386m, 1000m, 386m }, all);
                var sixDigits = report(6).Zip(before[1], (a, b) => a - b);   // the income of bills with 6-digit numbers only
                // Six-digit bills only: bill money is 15 + 4 = 19 and there is no sale. Income is
                // 30 + 5 + 19 + 7 = 61, outcome stays 1000, and the total is −939.
                Assert.Equal(new[] { 30m, 5m, 19m, 7m, 0m, 300m, 700m, 61m, 1000m, -939m }, sixDigits);
            }
        }
    }
}
