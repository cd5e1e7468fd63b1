/*
 * Tests the loan grid and the loan reports against the shared test database. Loans are made
 * through LoanTests.MakeLoan, then moved on with SetLoanPayment, SetLoanSale, contact history or a
 * PosAPI e-barimt, and the lists are read back. The database holds rows from other tests, so every
 * check first narrows the returned ids or bill numbers to this test's own loans with Ids. Tests
 * that change report settings call TestDb.LogIn again at the end, which reloads the stored
 * configuration and drops the added entries.
 */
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
    /// <summary>The loan grid with its e-barimt flag and the income, registration-ledger and cash reports.</summary>
    public class EBarimtListTests
    {
        /// <summary>
        /// Read once when the class is first used, so every loan, payment and date filter in these
        /// tests uses the same day.
        /// </summary>
        private static readonly DateTime today = DateTime.Today;

        /// <summary>The ids of the given bills, in the order the job returned them.</summary>
        private static int[] Ids(IEnumerable<int> ids, params BillHdr[] bills) => ids.Where(id => bills.Any(b => b.BillHdrID == id)).ToArray();

        /// <summary>
        /// Overload for the loan grid rows: takes each row's BillHdrID and keeps the grid's order.
        /// </summary>
        private static int[] Ids(IEnumerable<Data.Loan.LoanListData> rows, params BillHdr[] bills) => Ids(rows.Select(r => r.BillHdrID), bills);

        /// <summary>
        /// Runs the loan grid for today only, with the given comparison type, amount, status and
        /// bill number, and keeps only the listed bills' ids. Order matters because the assertions
        /// compare arrays.
        /// </summary>
        private static int[] Loans(string type, decimal amount, string status, string invRef, params BillHdr[] bills) =>
            Ids(LoanLogic.GetLoanList(invRef, null, today, today, type, amount, status), bills);

        /// <summary>Issues the loan's e-barimt through the PosAPI, as the loan screen does (the log row carries the bill's id).</summary>
        private static void IssueEBarimt(BillHdr bill)
        {
            // The TIN setting is added to the in-memory configuration only, so it lasts until the
            // next TestDb.LogIn.
            Configuration.LoanConfigurations.Add(new LoanConfiguration { ConfigurationID = "EBarimtTinNumber", Value = "37900062359" });
            // One stock line whose totals match the bill below (110 total, 10 VAT, no city tax),
            // all passed as strings the way BillData expects.
            var stock = new BillStock { code = "L1", name = "Interest", measureUnit = "ш", qty = "1", unitPrice = "110", totalAmount = "110", vat = "10", cityTax = "0" };
            var data = new BillData { amount = "110", vat = "10", cityTax = "0", cashAmount = "110", nonCashAmount = "0", districtCode = "2401", billType = "1", taxType = "1", stocks = new List<BillStock> { stock } };
            // A success flag of the string "true" is required before anything is checked. The bill
            // id passed here links the log row to the loan, and PrepareLoanListEBarimt and
            // PrepareReportEBarimt read that link.
            Assert.Equal("true", PosApiLogic.SendRequest(new PosApiRequest { Type = RequestType.Put, BillData = data }, bill.BillHdrID).success);
            // Reloads the stored settings so the TIN entry added above does not carry into later
            // tests.
            TestDb.LogIn();
        }

        /// <summary>Pays on the loan today through SetLoanPayment: part of the principal, or all of it when completed.</summary>
        private static void Pay(BillHdr bill, decimal give, decimal interest, bool completed) =>
            LoanLogic.SetLoanPayment(new Data.Loan.LoanPaymentRequest { BillHdrID = bill.BillHdrID, BillDate = today, GiveAmount = give, InterestAmount = interest, ExtendDay = 30, IsCompleted = completed, GoodsName = bill.GoodsName }, null);

        /// <summary>The report settings on top of the stored ones (reloaded by TestDb.LogIn).</summary>
        private static void ReportSend(string amount, string isAbove, string isKass)
        {
            // Logging in first clears the overrides from any earlier ReportSend call, so each call
            // starts from the stored settings.
            TestDb.LogIn();
            // All three values are strings. From the tests below: amount is the threshold, isAbove
            // picks loans over it ("true") or under it ("false"), and isKass "false" turns the
            // threshold off for the cash list.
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
            // Both loans are made today, and the second one gets the higher id. The ordering check
            // at the end relies on this.
            var bill = LoanTests.MakeLoan(today, 1500);
            var later = LoanTests.MakeLoan(today, 700);
            // A zero amount with a null comparison type and the "Lall" status means no amount or
            // status filtering.
            var list = LoanLogic.GetLoanList(null, null, today, today, null, 0, "Lall");

            var row = Assert.Single(list, r => r.BillHdrID == bill.BillHdrID);
            // BorrowerCSN and BorrowerRegister both carry the register number. The full name is
            // built from "Dorj" and the register number.
            Assert.Equal((bill.BillNo, bill.RegisterNo, bill.RegisterNo, "Bat", "Dorj " + bill.RegisterNo, "99001122"),
                (row.BillNumber, row.BorrowerCSN, row.BorrowerRegister, row.BorrowerFirstname, row.BorrowerFullname, row.BorrowerPhone));
            Assert.Equal(("Gold", "F", "Олгосон", "Ring", 3m, 3m, 30, bill.CreatedBy),
                (row.BranchName, row.Status, row.BillStatus, row.GoodsItemName, row.Rate, row.Amount, row.Duration, row.ShopCSN));
            // CloseDate is the loan's end date and ConfirmDate the day it was made. CompleteDate
            // stays null while the loan is open. IsEbarimt is false until PrepareLoanListEBarimt
            // runs.
            Assert.Equal((bill.EndDate, today, (DateTime?)null, false), (row.CloseDate.Value, row.ConfirmDate.Value, row.CompleteDate, row.IsEbarimt));
            Assert.Equal(new[] { later.BillHdrID, bill.BillHdrID }, Ids(list, bill, later));   // newest first
        }

        [Fact]
        public void GetLoanListFiltersByRemainingAmountBillNoAndStatus()
        {
            // Its end date is set to today so that only this loan matches the "Lhot" (due today)
            // status below.
            var small = LoanTests.MakeLoan(today, 1000, set: (b, _) => b.EndDate = today);
            var big = LoanTests.MakeLoan(today, 3000);
            // Amount filters compare against what is still owed, not the original sum. With 1500
            // left, big passes "> 1000" and "= 1500", while small, at 1000, does not pass ">
            // 1000".
            Pay(big, 1500, 90, false);   // 1500 of its 3000 left
            var closed = LoanTests.MakeLoan(today, 500);
            var sold = LoanTests.MakeLoan(today, 600);
            Pay(closed, 500, 15, true);
            // Marks the loan as sold at 700 against 600 lent. The "Lsold" filter must then find
            // it.
            LoanLogic.SetLoanSale(new List<Data.Loan.LoanListData> { new Data.Loan.LoanListData { BillHdr = new BillHdr { BillHdrID = sold.BillHdrID, SoldPrice = 700 }, Status = ConstantCode.BillHdrStatusIsSale, TotalGiveAmount = 600 } });
            // Only small is saved with ShowWarning "0", and only small is returned by "Lwarning"
            // further down.
            foreach (var (bill, show) in new[] { (small, "0"), (big, "1") })   // both to be called again today, the warning shown for one
                LoanLogic.SaveBillContactHistory(new BillContactHistory { BillHdrID = bill.BillHdrID, OrderDate = DateTime.Now, ContactStatus = 1, Note = "call" },
                    new ContactInfo { BillHdrId = bill.BillHdrID, ContactDate = today, ReContactDate = today, ShowWarning = show, CreatedDate = today });

            Assert.Equal(new[] { big.BillHdrID }, Loans(">", 1000, null, null, small, big));
            // Both loans pass ">= 1000" (1500 and 1000). The newer loan, big, comes first.
            Assert.Equal(new[] { big.BillHdrID, small.BillHdrID }, Loans(">=", 1000, null, null, small, big));
            Assert.Equal(new[] { small.BillHdrID }, Loans("<", 1500, null, null, small, big));
            Assert.Equal(new[] { big.BillHdrID }, Loans("=", 1500, null, null, small, big));
            Assert.Equal(new[] { small.BillHdrID }, Loans("<=", 1000, null, null, small, big));
            // With "LIKE", the amount is ignored and the bill number given as invRef selects the
            // loan.
            Assert.Equal(new[] { small.BillHdrID }, Loans("LIKE", 0, null, small.BillNo, small, big));
            Assert.Equal(new[] { small.BillHdrID }, Loans(null, 0, "Lall", small.BillNo, small, big));
            // The invoice type list filters on InvTypeCode. No shown loan here sets it to 2.
            Assert.Empty(Ids(LoanLogic.GetLoanList(null, new List<int> { 2 }, today, today, null, 0, "Lall"), small, big));   // neither of invoice type 2
            Assert.Empty(Ids(LoanLogic.GetLoanList(null, null, today.AddDays(-2), today.AddDays(-1), null, 0, "Lall"), small, big));   // both made today

            // the status filter, when given, keeps the amount filter
            Assert.Equal(new[] { big.BillHdrID }, Loans(">", 1000, "Lall", null, small, big));
            // "L1" keeps the open loans. The closed one is passed to Ids so that its absence is
            // checked.
            Assert.Equal(new[] { big.BillHdrID, small.BillHdrID }, Loans(null, 0, "L1", null, small, big, closed));   // the closed loan left out
            Assert.Equal(new[] { small.BillHdrID }, Loans(null, 0, "Lhot", null, small, big));       // due today
            Assert.Equal(new[] { small.BillHdrID }, Loans(null, 0, "Lwarning", null, small, big));   // re-contact today, warning shown
            // A loan paid off through SetLoanPayment shows under both "Lclosed" and "Lcomp". The
            // sold one shows under neither.
            Assert.Equal(new[] { closed.BillHdrID }, Loans(null, 0, "Lclosed", null, small, big, closed, sold));
            Assert.Equal(new[] { closed.BillHdrID }, Loans(null, 0, "Lcomp", null, small, big, closed, sold));
            Assert.Equal(new[] { sold.BillHdrID }, Loans(null, 0, "Lsold", null, small, big, closed, sold));
            // None of these five statuses match any of the four loans, whether open, closed or
            // sold.
            foreach (var status in new[] { "Lcanc", "Lreturncanc", "Lreturn", "Lpath", "Lfreeze" })
                Assert.Empty(Loans(null, 0, status, null, small, big, closed, sold));
        }

        [Fact]
        public void PrepareLoanListEBarimtMarksTheLoansWithAnEBarimt()
        {
            // Two loans from the same grid, so the flag can be checked both ways on one list.
            var issued = LoanTests.MakeLoan(today, 1200);
            var other = LoanTests.MakeLoan(today, 1300);
            IssueEBarimt(issued);

            // GetLoanList leaves IsEbarimt false (see the first test). PrepareLoanListEBarimt sets
            // it from the PosAPI log rows.
            var list = LoanLogic.PrepareLoanListEBarimt(LoanLogic.GetLoanList(null, null, today, today, null, 0, "Lall"));
            Assert.True(list.Single(r => r.BillHdrID == issued.BillHdrID).IsEbarimt);
            Assert.False(list.Single(r => r.BillHdrID == other.BillHdrID).IsEbarimt);
        }

        [Fact]
        public void GetLoanListByStatusListsTheLoansWhoseFeeWasPaidInThePeriod()
        {
            // A bill money of 50 creates the "M" transaction that GetLoanListByStatus looks for.
            // The loan without it must be missing from the list.
            var withFee = LoanTests.MakeLoan(today, 900, billMoney: 50);   // SetLoanBill books the bill money as "M"
            var without = LoanTests.MakeLoan(today, 900);

            var row = LoanLogic.GetLoanListByStatus("M", today, today).First(r => r.BillHdrID == withFee.BillHdrID);   // a row per transaction of the bill
            Assert.Equal((withFee.BillNo, "Gold", "F", "Олгосон", "Dorj " + withFee.RegisterNo), (row.BillNumber, row.BranchName, row.Status, row.BillStatus, row.BorrowerFullname));
            Assert.Empty(Ids(LoanLogic.GetLoanListByStatus("M", today, today), without));
            // The same query for tomorrow must miss the loan, because the fee was booked today.
            Assert.Empty(Ids(LoanLogic.GetLoanListByStatus("M", today.AddDays(1), today.AddDays(1)), withFee));
        }

        [Fact]
        public void GetReportCashListShowsTheActiveLoansAboveOrBelowTheReportAmount()
        {
            // The end dates of 5 and 4 days out set the schedule dates, and the list is ordered by
            // schedule date.
            var small = LoanTests.MakeLoan(today, 1000, set: (b, _) => b.EndDate = today.AddDays(5));
            var big = LoanTests.MakeLoan(today, 3000, set: (b, _) => b.EndDate = today.AddDays(4));
            var extended = LoanTests.MakeLoan(today, 2000);
            // Paying 500 of 2000 leaves 1500 owed. The extended loan must still appear in the cash
            // list.
            Pay(extended, 500, 60, false);   // "NotEnded", 1500 still owed

            var row = LoanLogic.GetReportCashList().Single(r => r.BillNo == small.BillNo);
            Assert.Equal((small.RegisterNo, "Bat", "Dorj", "Bat", "99001122", today, 1000m, 30),
                (row.CompanyRegisterID, row.Name, row.LastName, row.FirstName, row.PhoneNo, row.LoanDate, row.OriginalLoanAmount, row.LoanPeriod));
            // The rates come back as 0.1 daily and 3 monthly. The schedule row holds the whole
            // 1000 principal at the maturity date and no interest.
            Assert.Equal((0.1m, 3m, today.AddDays(5), today.AddDays(5), 1000m, 0m), (row.DailyInterestRate, row.MonthlyInterestRate, row.MatureDate, row.ScheduleDate, row.ScheduleLoanAmount, row.ScheduleInterestAmount));
            // Rebuilt on each call, so every check below reads the list again under the settings
            // just applied.
            Func<string[]> bills = () => LoanLogic.GetReportCashList().Select(r => r.BillNo).Where(n => n == small.BillNo || n == big.BillNo).ToArray();
            Assert.Equal(new[] { big.BillNo, small.BillNo }, bills());   // by schedule date
            Assert.Contains(LoanLogic.GetReportCashList(), r => r.BillNo == extended.BillNo);

            // Threshold 2000, above: only big (3000) is kept and small (1000) is dropped. With
            // isAbove "false", the next check keeps only small.
            ReportSend("2000", "true", "true");
            Assert.Equal(new[] { big.BillNo }, bills());
            ReportSend("2000", "false", "true");
            Assert.Equal(new[] { small.BillNo }, bills());
            // With isKass "false", the threshold is not applied and both loans come back in
            // schedule-date order.
            ReportSend("2000", "true", "false");
            Assert.Equal(new[] { big.BillNo, small.BillNo }, bills());
            // Restores the stored settings so the report overrides do not affect other tests.
            TestDb.LogIn();
        }

        [Fact]
        public void GetReportIncomeListListsThePaidOffLoansAboveOrBelowTheReportAmount()
        {
            var small = LoanTests.MakeLoan(today, 1000);
            var big = LoanTests.MakeLoan(today, 3000);
            // Never paid off, so it must stay out of the income report whatever the settings are.
            var open = LoanTests.MakeLoan(today, 2000);
            Pay(small, 1000, 50, true);
            Pay(big, 3000, 90, true);

            var row = LoanLogic.GetReportIncomeList(today, today).Single(r => r.BillHdrID == small.BillHdrID);
            Assert.Equal((small.BillNo, "Bat", small.RegisterNo, "Dorj", "Bat", today, small.EndDate),
                (row.BillNo, row.Name, row.CompanyRegisterID, row.LastName, row.FirstName, row.LoanDate, row.MatureDate));
            Func<int[]> bills = () => Ids(LoanLogic.GetReportIncomeList(today, today).Select(r => r.BillHdrID), small, big, open);
            // Both paid-off loans appear, with small first. The open loan is left out.
            Assert.Equal(new[] { small.BillHdrID, big.BillHdrID }, bills());
            Assert.Empty(Ids(LoanLogic.GetReportIncomeList(today.AddDays(1), today.AddDays(1)).Select(r => r.BillHdrID), small, big));   // paid off today, not tomorrow

            // The threshold is compared with principal plus interest paid: big is 3000 + 90 = 3090
            // and small is 1000 + 50 = 1050. So "true" keeps big and "false" keeps small.
            ReportSend("2000", "true", "false");   // principal and interest of 3090 and 1050
            Assert.Equal(new[] { big.BillHdrID }, bills());
            ReportSend("2000", "false", "false");
            Assert.Equal(new[] { small.BillHdrID }, bills());
            TestDb.LogIn();
        }

        [Fact]
        public void GetReportBurtgelDevterListWithAndWithoutSoldLoansAndPrepareReportEBarimt()
        {
            // The only loan given a structured address. Its comma-separated parts are checked as
            // city, district and committee below.
            var paid = LoanTests.MakeLoan(today, 1000, set: (b, p) => p.Address = "Улаанбаатар хот, Баянзүрх дүүрэг, 5-р хороо, 12 байр");
            var sold = LoanTests.MakeLoan(today, 800);
            var open = LoanTests.MakeLoan(today, 600);
            Pay(paid, 1000, 50, true);
            // Sold for 900 against 800 lent. The 100 difference shows up later as the interest
            // paid on the sold loan.
            LoanLogic.SetLoanSale(new List<Data.Loan.LoanListData> { new Data.Loan.LoanListData { BillHdr = new BillHdr { BillHdrID = sold.BillHdrID, SoldPrice = 900 }, Status = ConstantCode.BillHdrStatusIsSale, TotalGiveAmount = 800 } });
            IssueEBarimt(paid);

            // With the flag false, the sold loan is left out. The open loan is left out either
            // way.
            Assert.Equal(new[] { paid.BillHdrID }, Ids(LoanLogic.GetReportBurtgelDevterList(today, today, false).Select(r => r.BillHdrID), paid, sold, open));
            Assert.Empty(Ids(LoanLogic.GetReportBurtgelDevterList(today.AddDays(-2), today.AddDays(-1), true).Select(r => r.BillHdrID), paid, sold));   // finished today
            // PrepareReportEBarimt both sets IsEbarimt and fills the address parts. Only the three
            // loans of this test are passed in.
            var list = LoanLogic.PrepareReportEBarimt(LoanLogic.GetReportBurtgelDevterList(today, today, true).Where(r => r.BillHdrID == paid.BillHdrID || r.BillHdrID == sold.BillHdrID || r.BillHdrID == open.BillHdrID).ToList());   // other tests' borrowers have no address
            // With the flag true, the sold loan joins the paid one. The open loan is still
            // missing.
            Assert.Equal(new[] { paid.BillHdrID, sold.BillHdrID }, Ids(list.Select(r => r.BillHdrID), paid, sold, open));

            var row = list.Single(r => r.BillHdrID == paid.BillHdrID);
            Assert.Equal((paid.BillNo, "Bat", paid.RegisterNo, "Dorj", "Bat", "99001122", today, paid.EndDate),
                (row.BillNo, row.Name, row.CompanyRegisterID, row.LastName, row.FirstName, row.PhoneNo, row.LoanDate, row.MatureDate));
            // The paid loan is reported as "Ended", with the 1000 principal and 50 interest paid
            // through SetLoanPayment.
            Assert.Equal((1000m, 30, 0.1m, 3m, "Ended", "Хаагдсан", 1000m, 50m), (row.OriginalLoanAmount, row.LoanPeriod, row.DailyInterestRate, row.MonthlyInterestRate,
                row.LoanStatus, row.LoanStatusDescription, row.TotalPaidLoanAmount, row.TotalPaidInterestAmount));
            // The city is expected without its trailing word. The district and committee parts are
            // kept as written.
            Assert.Equal((true, "Gold", 1, "Улаанбаатар", "Баянзүрх дүүрэг", "5-р хороо"), (row.IsEbarimt, row.GoodsGroupName, row.GoodsGroupID, row.AddressCity, row.AddressDistrict, row.AddressCommittee));

            row = list.Single(r => r.BillHdrID == sold.BillHdrID);   // address "UB": no city, district or committee
            // The sold loan is reported as "Forfeit". Its paid interest is the sale price minus
            // the amount lent: 900 − 800 = 100. Empty address parts come back as empty strings,
            // not null.
            Assert.Equal((false, "Forfeit", "Зарагдсан", 800m, 100m, "", "", ""), (row.IsEbarimt, row.LoanStatus, row.LoanStatusDescription, row.TotalPaidLoanAmount, row.TotalPaidInterestAmount, row.AddressCity, row.AddressDistrict, row.AddressCommittee));
            // An address in a different form still yields a city, again the first part without its
            // last word. The missing parts do not stop the call.
            Assert.Equal("Ховд", LoanLogic.PrepareReportEBarimt(new List<Data.Loan.Report.ReportBurtgelDevterData> { new Data.Loan.Report.ReportBurtgelDevterData { Address = "Ховд аймаг, Жаргалант сум" } })[0].AddressCity);
        }
    }
}
