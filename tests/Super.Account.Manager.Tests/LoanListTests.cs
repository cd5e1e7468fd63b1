/*
 * Checks the LoanLogic list queries that read loans built with LoanTests.MakeLoan: a borrower's
 * loan history, today's bill list, loans closed in a period and the day's transfer transactions.
 * Payments are made through DashboardTests.Pay, and rows are matched by their own bill numbers and
 * IDs, so other data in the shared database does not disturb the checks.
 */
using System;
using System.Linq;
using Super.Account.Manager.BusinessLogic;
using Xunit;

namespace Super.Account.Manager.Tests
{
    /// <summary>Loan lists and the day's transactions of one type.</summary>
    public class LoanListTests
    {
        [Fact]
        public void GetLoanHistoryByBorrowListsTheBorrowersLoansNewestFirst()
        {
            // One register number shared by two loans ties them to one borrower; the third loan
            // gets a fresh number from MakeLoan.
            var regNo = "RG" + LoanTests.Unique();
            var first = LoanTests.MakeLoan(new DateTime(2047, 5, 1), 300, regNo);
            var second = LoanTests.MakeLoan(new DateTime(2047, 5, 2), 400, regNo);
            LoanTests.MakeLoan(new DateTime(2047, 5, 2), 500);   // another borrower

            var list = LoanLogic.GetLoanHistoryByBorrow(regNo);
            // Newest first: the second loan has the later bill date.
            Assert.Equal(new[] { second.BillNo, first.BillNo }, list.Select(l => l.BillNo));
            // The listed BillDate is the loan's CreatedDate, which SetLoanBill fills on the passed
            // bill.
            Assert.Equal((second.BillHdrID, "Gold", 400m, second.CreatedDate), (list[0].BillHdrID, list[0].GoodsGroupName, list[0].LoanAmount, list[0].BillDate));
        }

        [Fact]
        public void GetTodayBillListShowsTheNewestLoansAndTodaysPayments()
        {
            var bill = LoanTests.MakeLoan(new DateTime(2047, 5, 3), 600);
            var payDate = new DateTime(2099, 1, 1);   // a payment row is dated by its payment date: this one comes first
            DashboardTests.Pay(bill, payDate, 100, 6);
            var list = LoanLogic.GetTodayBillList();
            // The list is capped at ten rows, so a loan can fall off it when newer rows exist.
            Assert.True(list.Count <= 10);
            var paid = Assert.Single(list, l => l.LoanType == "返済" && l.BillHdrID == bill.BillHdrID);
            Assert.Equal((bill.BillNo, "Gold", payDate), (paid.BillNo, paid.GoodsGroupName, paid.BillDate));
            // The new loan is dated when it was made: it shows unless ten of today's payments are dated later.
            Assert.Equal(list.Count(l => l.BillDate > bill.CreatedDate) < 10,
                list.Any(l => (l.BillHdrID, l.BillNo, l.GoodsGroupName, l.LoanAmount, l.LoanType, l.BillDate) == (bill.BillHdrID, bill.BillNo, "Gold", 600m, "新規", bill.CreatedDate)));
            // The payment row carries the ID of the single detail row Pay wrote for this bill.
            Assert.Equal(paid.BillDtlID, new AxiomDataContext().BillDtls.Single(d => d.BillHdrID == bill.BillHdrID).BillDtlID);
        }

        [Fact]
        public void GetCompletedLoanListListsTheLoansClosedInThePeriodWithTheirClosingPayment()
        {
            var date = new DateTime(2047, 6, 1);
            var closed = LoanTests.MakeLoan(date, 1000);
            var open = LoanTests.MakeLoan(date, 500);
            DashboardTests.Pay(open, date.AddDays(4), 100, 15);
            // The interest 30 and loss 5 passed here are what the completed-loan row reports.
            DashboardTests.Pay(closed, date.AddDays(4), 1000, 30, true, 5);

            // Giving the same day as start and end still finds the loan, so both ends of the
            // period count.
            var row = Assert.Single(LoanLogic.GetCompletedLoanList(date.AddDays(4), date.AddDays(4)));
            Assert.Equal((closed.BillHdrID, closed.BillNo, closed.RegisterNo, "Gold", "Ring", "Bat", "Dorj"), (row.BillHdrID, row.BillNo, row.RegNo, row.GoodsGroupName, row.GoodsName, row.FirstName, row.LastName));
            Assert.Equal((1000m, 1000m, 30m, 5m, date.AddDays(4)), (row.LoanAmount, row.PaymentAmount, row.PaymentInterestAmount, row.PaymentLossAmount, row.FinishDate.Value));
            Assert.Empty(LoanLogic.GetCompletedLoanList(date.AddDays(5), date.AddDays(30)));
        }

        [Fact]
        public void FilterOtherTransactionReturnsTheDaysTransfers()
        {
            TestDb.LogIn();
            var date = new DateTime(2047, 5, 4);
            // Only this row is both a transfer and on the date; the other two differ in type or in
            // day.
            var transfer = LoanTests.Income(date, 50, "rechargeTransferPL");
            LoanTests.Income(date, 50);
            LoanTests.Income(date.AddDays(1), 50, "rechargeTransferPL");

            // A time of day is given; the query matches on the date alone.
            var found = new LoanLogic().FilterOtherTransaction(date.AddHours(15));
            Assert.Equal(transfer.TransactionID, Assert.Single(found).TransactionID);
        }
    }
}
