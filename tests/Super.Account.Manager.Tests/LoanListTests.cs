using System;
using System.Linq;
using Super.Account.Manager.BusinessLogic;
using Xunit;

namespace Super.Account.Manager.Tests
{
    /// <summary>Area 12: loan lists (A13) and the day's transactions of one type (A11).</summary>
    public class LoanListTests
    {
        [Fact]
        public void GetLoanHistoryByBorrowListsTheBorrowersLoansNewestFirst()
        {
            var regNo = "RG" + LoanTests.Unique();
            var first = LoanTests.MakeLoan(new DateTime(2045, 5, 1), 300, regNo);
            var second = LoanTests.MakeLoan(new DateTime(2045, 5, 2), 400, regNo);
            LoanTests.MakeLoan(new DateTime(2045, 5, 2), 500);   // another borrower

            var list = LoanLogic.GetLoanHistoryByBorrow(regNo);
            Assert.Equal(new[] { second.BillNo, first.BillNo }, list.Select(l => l.BillNo));
            Assert.Equal((second.BillHdrID, "Gold", 400m, second.CreatedDate), (list[0].BillHdrID, list[0].GoodsGroupName, list[0].LoanAmount, list[0].BillDate));
        }

        [Fact]
        public void GetTodayBillListShowsTheNewestLoans()
        {
            var bill = LoanTests.MakeLoan(new DateTime(2045, 5, 3), 600);
            var list = LoanLogic.GetTodayBillList();
            Assert.True(list.Count <= 10);
            Assert.Contains(list, l => (l.BillHdrID, l.BillNo, l.GoodsGroupName, l.LoanAmount, l.LoanType) == (bill.BillHdrID, bill.BillNo, "Gold", 600m, "新規"));
        }

        [Fact]
        public void FilterOtherTransactionReturnsTheDaysTransfers()
        {
            TestDb.LogIn();
            var date = new DateTime(2045, 5, 4);
            OtherTransaction Entry(DateTime d, string type)
            {
                var t = new OtherTransaction { Type = type, Amount = 50, BillDate = d, BillNo = SystemLogic.GetInvoiceNumberLoan1("02")[0], Note = type };
                LoanLogic.SetTransaction(t);
                return t;
            }
            var transfer = Entry(date, "rechargeTransferPL");
            Entry(date, "IncomeOther");
            Entry(date.AddDays(1), "rechargeTransferPL");

            var found = new LoanLogic().FilterOtherTransaction(date.AddHours(15));
            Assert.Equal(transfer.TransactionID, Assert.Single(found).TransactionID);
        }
    }
}
