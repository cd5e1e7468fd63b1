using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.BusinessLogic;
using Super.Account.Manager.Common;
using Super.Account.Manager.Entity.Loan.Auto;
using Super.Base.Controls.API;
using Xunit;

namespace Super.Account.Manager.Tests
{
    /// <summary>Areas 13, 14: the loan grid with its e-barimt flag (A13) and the income, registration-ledger and cash reports (A15).</summary>
    public class EBarimtListTests
    {
        private static readonly DateTime today = DateTime.Today;

        private static int[] Ids(IEnumerable<Data.Loan.LoanListData> rows, params BillHdr[] bills) =>
            rows.Select(r => r.BillHdrID).Where(id => bills.Any(b => b.BillHdrID == id)).ToArray();

        private static int[] Loans(string type, decimal amount, string status, string invRef, params BillHdr[] bills) =>
            Ids(LoanLogic.GetLoanList(invRef, null, today, today, type, amount, status), bills);

        /// <summary>Issues the loan's e-barimt through the PosAPI, as the loan screen does (the log row carries the bill's id).</summary>
        private static void IssueEBarimt(BillHdr bill)
        {
            Configuration.LoanConfigurations.Add(new LoanConfiguration { ConfigurationID = "EBarimtTinNumber", Value = "37900062359" });
            var stock = new BillStock { code = "L1", name = "Interest", measureUnit = "ш", qty = "1", unitPrice = "110", totalAmount = "110", vat = "10", cityTax = "0" };
            var data = new BillData { amount = "110", vat = "10", cityTax = "0", cashAmount = "110", nonCashAmount = "0", districtCode = "2401", billType = "1", taxType = "1", stocks = new List<BillStock> { stock } };
            Assert.Equal("true", PosApiLogic.SendRequest(new PosApiRequest { Type = RequestType.Put, BillData = data }, bill.BillHdrID).success);
            TestDb.LogIn();
        }

        private static void ReportSend(string amount, string isAbove, string isKass)
        {
            Configuration.LoanConfigurations.AddRange(new[]
            {
                new LoanConfiguration { ConfigurationID = "ReportSendLoanAmount", Value = amount },
                new LoanConfiguration { ConfigurationID = "ReportSendIsAbove", Value = isAbove },
                new LoanConfiguration { ConfigurationID = "ReportSendIsKass", Value = isKass },
            });
        }

        [Fact]
        public void GetLoanListShowsTheLoanWithItsBorrowerAndGoodsGroup()
        {
            var bill = LoanTests.MakeLoan(today, 1500);
            var later = LoanTests.MakeLoan(today, 700);
            var list = LoanLogic.GetLoanList(null, null, today, today, null, 0, "Lall");

            var row = Assert.Single(list, r => r.BillHdrID == bill.BillHdrID);
            Assert.Equal((bill.BillNo, bill.RegisterNo, bill.RegisterNo, "Bat", "Dorj " + bill.RegisterNo, "99001122"),
                (row.BillNumber, row.BorrowerCSN, row.BorrowerRegister, row.BorrowerFirstname, row.BorrowerFullname, row.BorrowerPhone));
            Assert.Equal(("Gold", "F", "Олгосон", "Ring", 3m, 3m, 30, bill.CreatedBy),
                (row.BranchName, row.Status, row.BillStatus, row.GoodsItemName, row.Rate, row.Amount, row.Duration, row.ShopCSN));
            Assert.Equal((bill.EndDate, today, (DateTime?)null, false), (row.CloseDate.Value, row.ConfirmDate.Value, row.CompleteDate, row.IsEbarimt));
            Assert.Equal(new[] { later.BillHdrID, bill.BillHdrID }, Ids(list, bill, later));   // newest first
        }

        [Fact]
        public void GetLoanListFiltersByRemainingAmountBillNoAndStatus()
        {
            var small = LoanTests.MakeLoan(today, 1000, set: (b, _) => b.EndDate = today);
            var big = LoanTests.MakeLoan(today, 3000);
            var db = new AxiomDataContext();
            foreach (var (bill, show) in new[] { (small, "0"), (big, "1") })
                db.ContactInfos.InsertOnSubmit(new ContactInfo { BillHdrId = bill.BillHdrID, ContactDate = today, ReContactDate = today, ShowWarning = show, CreatedDate = today });
            db.SubmitChanges();

            Assert.Equal(new[] { big.BillHdrID }, Loans(">", 1000, null, null, small, big));
            Assert.Equal(new[] { big.BillHdrID, small.BillHdrID }, Loans(">=", 1000, null, null, small, big));
            Assert.Equal(new[] { small.BillHdrID }, Loans("<", 3000, null, null, small, big));
            Assert.Equal(new[] { big.BillHdrID }, Loans("=", 3000, null, null, small, big));
            Assert.Equal(new[] { small.BillHdrID }, Loans("<=", 1000, null, null, small, big));
            Assert.Equal(new[] { small.BillHdrID }, Loans("LIKE", 0, null, small.BillNo, small, big));

            // the status filter, when given, replaces the amount filter
            Assert.Equal(new[] { big.BillHdrID, small.BillHdrID }, Loans(">", 5000, "Lall", null, small, big));
            Assert.Equal(new[] { big.BillHdrID, small.BillHdrID }, Loans(null, 0, "L1", null, small, big));
            Assert.Equal(new[] { small.BillHdrID }, Loans(null, 0, "Lhot", null, small, big));       // due today
            Assert.Equal(new[] { small.BillHdrID }, Loans(null, 0, "Lwarning", null, small, big));   // re-contact today, warning shown
            foreach (var status in new[] { "Lcanc", "Lreturncanc", "Lreturn", "Lclosed", "Lcomp", "Lpath", "Lsold", "Lfreeze" })
                Assert.Empty(Loans(null, 0, status, null, small, big));
        }

        [Fact]
        public void PrepareLoanListEBarimtMarksTheLoansWithAnEBarimt()
        {
            var issued = LoanTests.MakeLoan(today, 1200);
            var other = LoanTests.MakeLoan(today, 1300);
            IssueEBarimt(issued);

            var list = LoanLogic.PrepareLoanListEBarimt(LoanLogic.GetLoanList(null, null, today, today, null, 0, "Lall"));
            Assert.True(list.Single(r => r.BillHdrID == issued.BillHdrID).IsEbarimt);
            Assert.False(list.Single(r => r.BillHdrID == other.BillHdrID).IsEbarimt);
        }

        [Fact]
        public void GetLoanListByStatusListsTheLoansWhoseFeeWasPaidInThePeriod()
        {
            var withFee = LoanTests.MakeLoan(today, 900, set: (b, _) => b.GiveBillMoney = 50);   // SetLoanBill books the bill money as "M"
            var without = LoanTests.MakeLoan(today, 900);

            var row = LoanLogic.GetLoanListByStatus("M", today, today).First(r => r.BillHdrID == withFee.BillHdrID);   // a row per transaction of the bill
            Assert.Equal((withFee.BillNo, "Gold", "F", "Олгосон", "Dorj " + withFee.RegisterNo), (row.BillNumber, row.BranchName, row.Status, row.BillStatus, row.BorrowerFullname));
            Assert.Empty(Ids(LoanLogic.GetLoanListByStatus("M", today, today), without));
            Assert.Empty(Ids(LoanLogic.GetLoanListByStatus("M", today.AddDays(1), today.AddDays(1)), withFee));
            Assert.Empty(Ids(LoanLogic.GetLoanListByStatus("F", today.AddDays(-1), today.AddDays(-1)), withFee, without));
        }

        [Fact]
        public void GetReportCashListShowsTheActiveLoansAboveOrBelowTheReportAmount()
        {
            var small = LoanTests.MakeLoan(today, 1000, set: (b, _) => b.EndDate = today.AddDays(5));
            var big = LoanTests.MakeLoan(today, 3000, set: (b, _) => b.EndDate = today.AddDays(4));

            var rows = LoanLogic.GetReportCashList();
            var row = rows.Single(r => r.BillNo == small.BillNo);
            Assert.Equal((small.RegisterNo, "Bat", "Dorj", "Bat", "99001122", today, 1000m, 30),
                (row.CompanyRegisterID, row.Name, row.LastName, row.FirstName, row.PhoneNo, row.LoanDate, row.OriginalLoanAmount, row.LoanPeriod));
            Assert.Equal((0.1m, 3m, today.AddDays(5), today.AddDays(5), 1000m, 0m), (row.DailyInterestRate, row.MonthlyInterestRate, row.MatureDate, row.ScheduleDate, row.ScheduleLoanAmount, row.ScheduleInterestAmount));
            Func<string[]> bills = () => LoanLogic.GetReportCashList().Select(r => r.BillNo).Where(n => n == small.BillNo || n == big.BillNo).ToArray();
            Assert.Equal(new[] { big.BillNo, small.BillNo }, bills());   // by schedule date

            ReportSend("2000", "true", "true");
            Assert.Equal(new[] { big.BillNo }, bills());
            TestDb.LogIn();
            ReportSend("2000", "false", "true");
            Assert.Equal(new[] { small.BillNo }, bills());
            TestDb.LogIn();
            ReportSend("2000", "true", "false");
            Assert.Equal(new[] { big.BillNo, small.BillNo }, bills());
            TestDb.LogIn();
        }
    }
}
