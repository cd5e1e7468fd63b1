/*
 * Tests the pledge and sales lists, the interest-tier and grace-period settings, and the payment
 * screen's data. They run against the shared test database through LoanLogic. Loans are created
 * with the local Loan helper, which goes through SetLoanBill. Each list test uses a fixed date of
 * its own, separate from other tests that use today, so date-range queries return only that test's
 * loans. Tests that switch users put the test user back with TestDb.LogIn in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.BusinessLogic;
using Super.Account.Manager.Common;
using Super.Account.Manager.Data.Loan;
using Super.Base.Util;
using Xunit;

namespace Super.Account.Manager.Tests
{
    /// <summary>Pledge and sales lists (LoanLogic.LoanListSale), interest and grace settings (LoanLogic.InterestConfig) and payment info.</summary>
    public class ForkTests
    {
        /// <summary>
        /// Builds an unsaved interest tier. Parts is the width of the tier's band of principal,
        /// with 0 meaning "everything left", and Percent is a fraction. Both timestamps are set to
        /// now.
        /// </summary>
        private static InterestConfig Tier(int goodsGroupId, decimal parts, decimal percent, Status status = Status.Normal) =>
            new InterestConfig { GoodsGroupID = goodsGroupId, Parts = parts, Percent = percent, Note = "tier", Status = status.ToInt(), CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };

        /// <summary>A loan of goods group 1 (Gold) made through SetLoanBill, with the fields the screen fills set by <paramref name="set"/>.</summary>
        private static BillHdr Loan(DateTime date, decimal amount, Action<BillHdr> set = null)
        {
            // Cost is twice the loan, and the loan runs 30 days at 3 monthly and 0.1 daily with
            // goods group 1. Callers change these fields through set.
            var bill = new BillHdr
            {
                BillNo = LoanTests.Unique(), BillDate = date, RegisterNo = "RG" + LoanTests.Unique(), LoanDay = 30, GoodsGroupID = 1, GoodsName = "Ring", GoodsQty = 1,
                Cost = amount * 2, EndDate = date.AddDays(30), LoanAmount = amount, MonthRate = 3, DayRate = 0.1m, CalcType = "1", LoanType = "P", RateCalcType = "M", WaitDay = 30,
            };
            // Runs before the Income call and SetLoanBill, so a changed LoanAmount or loan type
            // reaches both of them.
            set?.Invoke(bill);
            LoanTests.Income(date, bill.LoanAmount);
            // The borrower is named "Bat Dorj" with the bill's register number. The list
            // assertions below expect these values.
            LoanLogic.SetLoanBill(bill, null, new Borrower { RegNo = bill.RegisterNo, Name = "Bat", LastName = "Dorj" }, null, true, null);
            return bill;
        }

        /// <summary>Pays part of the loan ten days on (extending it), or all of it (closing it), through SetLoanPayment.</summary>
        private static void Pay(BillHdr bill, decimal give, bool completed) => LoanLogic.SetLoanPayment(new LoanPaymentRequest
        {
            BillHdrID = bill.BillHdrID, BillDate = bill.BillDate.AddDays(10), GiveAmount = give, InterestAmount = 10, InterestDay = 10, ExtendDay = 30,
            IsCompleted = completed, GoodsName = bill.GoodsName,
        }, null);

        /// <summary>
        /// Create fills in the new id. Edit and toggle-delete must then change only the fields they
        /// handle.
        /// </summary>
        [Fact]
        public void InterestConfigCreateEditToggleDelete()
        {
            TestDb.LogIn();
            var config = Tier(2, 1000, 0.03m);
            Assert.True(LoanLogic.InterestConfigCreate(config).IsSuccess);
            Assert.True(config.InterestConfigID > 0);

            // The edit request carries no GoodsGroupID, yet the saved row keeps group 2. So the
            // edit copies Note, Parts, Percent and Status only.
            var result = LoanLogic.InterestConfigEdit(new InterestConfig { InterestConfigID = config.InterestConfigID, Note = "edited", Parts = 2000, Percent = 0.02m, Status = Status.Normal.ToInt() });
            Assert.True(result.IsSuccess);
            // A new data context reads the saved row from the database instead of a cached entity.
            var saved = new AxiomDataContext().InterestConfigs.Single(c => c.InterestConfigID == config.InterestConfigID);
            Assert.Equal((2, "edited", 2000m, 0.02m, 2), (saved.GoodsGroupID, saved.Note, saved.Parts, saved.Percent, saved.Status));

            // The toggle request carries no Note, yet the note stays "edited". Only the status
            // changes.
            Assert.True(LoanLogic.InterestConfigToggleDelete(new InterestConfig { InterestConfigID = config.InterestConfigID, Status = Status.Deleted.ToInt() }).IsSuccess);
            saved = new AxiomDataContext().InterestConfigs.Single(c => c.InterestConfigID == config.InterestConfigID);
            Assert.Equal(("edited", Status.Deleted.ToInt()), (saved.Note, saved.Status));

            // A save the database refuses comes back as a failed result, not as an exception.
            result = LoanLogic.InterestConfigEdit(new InterestConfig { InterestConfigID = config.InterestConfigID, Note = new string('x', 501) });
            // A 501-character note is refused. The message names the Note field, and the stored
            // row keeps its earlier note.
            Assert.False(result.IsSuccess);
            Assert.Contains("Note", result.Message);
            Assert.Equal("edited", new AxiomDataContext().InterestConfigs.Single(c => c.InterestConfigID == config.InterestConfigID).Note);
        }

        [Fact]
        public void GracePeriodCreateEditToggleDelete()
        {
            TestDb.LogIn();
            var period = new GracePeriod { Days = 5, Note = "five", Status = Status.Normal.ToInt() };
            Assert.True(LoanLogic.GracePeriodCreate(period).IsSuccess);
            Assert.True(period.GracePeriodID > 0);

            // The saved status of 2 is what Status.Normal.ToInt() produces, the same value the
            // interest-config test expects.
            Assert.True(LoanLogic.GracePeriodEdit(new GracePeriod { GracePeriodID = period.GracePeriodID, Days = 7, Note = "seven", Status = Status.Normal.ToInt() }).IsSuccess);
            var saved = new AxiomDataContext().GracePeriods.Single(g => g.GracePeriodID == period.GracePeriodID);
            Assert.Equal((7, "seven", 2), (saved.Days, saved.Note, saved.Status));

            Assert.True(LoanLogic.GracePeriodToggleDelete(new GracePeriod { GracePeriodID = period.GracePeriodID, Status = Status.Deleted.ToInt() }).IsSuccess);
            saved = new AxiomDataContext().GracePeriods.Single(g => g.GracePeriodID == period.GracePeriodID);
            // Days stays 7 after the toggle, which sets the status only.
            Assert.Equal((7, Status.Deleted.ToInt()), (saved.Days, saved.Status));

            // The same 501-character limit on Note applies to grace periods, and the refusal comes
            // back as a failed result.
            var refused = LoanLogic.GracePeriodCreate(new GracePeriod { Days = 1, Note = new string('x', 501) });
            Assert.False(refused.IsSuccess);
        }

        [Fact]
        public void CalcInterestAmountByTiersAndFirstLiveConfig()
        {
            // 3% on the first 1000, 2% on the rest (a tier without Parts takes what is left).
            var tiers = new[] { Tier(1, 1000, 0.03m), Tier(1, 0, 0.02m) };
            // 1500 is split as 1000 × 3% = 30 plus 500 × 2% = 10, giving 40. For 500, only the
            // first band applies: 500 × 3% = 15. Zero principal gives zero.
            Assert.Equal(40m, LoanLogic.CalcInterestAmount(tiers, 1500));
            Assert.Equal(15m, LoanLogic.CalcInterestAmount(tiers, 500));
            Assert.Equal(0m, LoanLogic.CalcInterestAmount(tiers, 0));
            // Each tier's Parts is its own width: 3% on the first 1000, 2% on the next 2000, 1% on the rest.
            var three = new[] { Tier(1, 1000, 0.03m), Tier(1, 2000, 0.02m), Tier(1, 0, 0.01m) };
            // 2500 gives 30 + 1500 × 2% = 60. 4000 gives 30 + 2000 × 2% + 1000 × 1% = 30 + 40 + 10
            // = 80.
            Assert.Equal((60m, 80m), (LoanLogic.CalcInterestAmount(three, 2500), LoanLogic.CalcInterestAmount(three, 4000)));

            var data = new[]
            {
                new InterestConfigData { Config = tiers[0], Status = Status.Deleted.ToInt() },
                new InterestConfigData { Config = tiers[1], Status = Status.Normal.ToInt() },
            };
            // This overload returns a config, not an amount: the first entry whose status is
            // Normal, skipping the deleted one. With only the deleted entry it returns null.
            Assert.Same(tiers[1], LoanLogic.CalcInterestAmount(data, 1500));
            Assert.Null(LoanLogic.CalcInterestAmount(data.Take(1).ToArray(), 1500));
        }

        [Fact]
        public void SetPaymentDateAndGetLateDayReadTheLoanWithItsSettings()
        {
            TestDb.LogIn();
            var bill = Loan(new DateTime(2033, 1, 10), 1500);
            // The middle tier is created as deleted. It must show up in InterestConfig but not in
            // InterestConfigData.
            var tiers = new[] { Tier(1, 1000, 0.03m), Tier(1, 500, 0.05m, Status.Deleted), Tier(1, 0, 0.02m) };
            foreach (var tier in tiers) LoanLogic.InterestConfigCreate(tier);
            var db = new AxiomDataContext();
            // Two live late-charge days and one deleted one. Only 10 and 20 may come back.
            db.LateChargeConfigs.InsertAllOnSubmit(new[] { new LateChargeConfig { Days = 10, Status = 2 }, new LateChargeConfig { Days = 20, Status = 2 }, new LateChargeConfig { Days = 30, Status = Status.Deleted.ToInt() } });
            // Of the two agreement rows for the bill, only the one with status 2 must be returned.
            db.AgreementMaps.InsertAllOnSubmit(new[] { new AgreementMap { BillHdrID = bill.BillHdrID, Status = 2 }, new AgreementMap { BillHdrID = bill.BillHdrID, Status = Status.Deleted.ToInt() } });
            db.SubmitChanges();

            var shape = new LoanLogic().SetPaymentDate(bill.BillHdrID);
            var info = shape.LoanPaymentInfo;
            Assert.Equal(new[] { 10, 20 }, shape.LateDayOfMonths.OrderBy(d => d));
            Assert.Equal((bill.BillNo, bill.RegisterNo, "Bat"), (info.BillHdr.BillNo, info.Borrower.RegNo, info.Borrower.Name));
            var ids = tiers.Select(t => t.InterestConfigID).ToList();
            // InterestConfig holds every tier of the goods group, deleted ones included, in
            // creation order.
            Assert.Equal(ids, info.InterestConfig.Select(c => c.Config.InterestConfigID).Where(ids.Contains));   // every tier of the goods group
            var live = info.InterestConfigData.Where(c => ids.Contains(c.Config.InterestConfigID)).ToArray();
            Assert.Equal(new[] { ids[0], ids[2] }, live.Select(c => c.Config.InterestConfigID));               // the deleted one left out
            // With the deleted 5% tier dropped, the 1500 loan gets 1000 × 3% + 500 × 2% = 40.
            Assert.Equal(40m, LoanLogic.CalcInterestAmount(live.Select(c => c.Config).ToArray(), info.BillHdr.LoanAmount));
            Assert.Equal(2, Assert.Single(info.AgreementMap).Status);

            // GetLateDay returns the same late days and bill as SetPaymentDate, but without the
            // borrower.
            var late = new LoanLogic().GetLateDay(bill.BillHdrID);
            Assert.Equal(new[] { 10, 20 }, late.LateDayOfMonths.OrderBy(d => d));
            Assert.Equal(bill.BillNo, late.LoanPaymentInfo.BillHdr.BillNo);
            Assert.Null(late.LoanPaymentInfo.Borrower);
        }

        [Fact]
        public void GetLoanListDetailByStatusListsLoansOfTheStatus()
        {
            var user = TestDb.LogIn();
            var date = new DateTime(2033, 2, 3);
            // InvTypeCode and CloseToDate come back as the row's InvType and ReceiveDate.
            var bill = Loan(date, 900, b => { b.InvTypeCode = 4; b.CloseToDate = date.AddDays(30); });
            var extended = Loan(date, 500);
            var closed = Loan(date, 300);
            // Paying 100 of 500 ten days on leaves the loan open (extended). Paying all 300 closes
            // the other one.
            Pay(extended, 100, false);
            Pay(closed, 300, true);

            // "F" lists the loans in force, extended ones included; "Ended" the closed ones.
            var rows = LoanLogic.GetLoanListDetailByStatus("F", date, date);
            Assert.Equal(new[] { bill.BillNo, extended.BillNo }, rows.Select(r => r.InvRef).OrderBy(n => n));
            Assert.Equal(new[] { closed.BillNo }, LoanLogic.GetLoanListDetailByStatus("Ended", date, date).Select(r => r.InvRef));
            var row = rows.Single(r => r.InvRef == bill.BillNo);
            // The row's amount is the 900 lent, and GoodsNumber holds the goods group name.
            Assert.Equal((bill.BillNo, 4, 900m, "Gold"), (row.InvRef, row.InvType, row.Amt, row.GoodsNumber));
            Assert.Equal((bill.RegisterNo, "Bat", "Bat", date.AddDays(30)), (row.BorrowerCode, row.BorrowerName, row.Borrower, row.ReceiveDate));
            // UserId and UserName are the logged-in test user, who made the loan.
            Assert.Equal((bill.RegisterNo, user.UserID, "Tester", "F"), (row.BorrowerId, row.UserId, row.UserName, row.StatusCode));
            Assert.Empty(LoanLogic.GetLoanListDetailByStatus("F", date.AddDays(1), date.AddDays(2)));
            Assert.Empty(LoanLogic.GetLoanListDetailByStatus("NotEnded", date, date));  // not a status the list knows

            // Instalment loans share their transaction id with each other's payment rows: still one row each.
            var graphic = new[] { PayTests.MakeGraphicLoan(date.AddDays(5)), PayTests.MakeGraphicLoan(date.AddDays(5)) };
            // The result is compared with the two instalment loans' bill numbers exactly, so a
            // duplicated row would fail the check.
            Assert.Equal(graphic.Select(g => g.BillNo).OrderBy(n => n), LoanLogic.GetLoanListDetailByStatus("F", date.AddDays(5), date.AddDays(5)).Select(r => r.InvRef).OrderBy(n => n));
        }

        [Fact]
        public void GetLoanListSaleByTabEmployeeTypeAndAmount()
        {
            var user = TestDb.LogIn();
            var date = new DateTime(2033, 3, 4);
            var db = new AxiomDataContext();
            // The bank and bail agent are saved first so their generated ids can go on the loans.
            // Their names come back through the sales list.
            var bank = new Bank { Name = "Khan" };
            var agent = new BailAgent { Name = "Agent" };
            db.GetTable<Bank>().InsertOnSubmit(bank);
            db.GetTable<BailAgent>().InsertOnSubmit(agent);
            db.SubmitChanges();
            // Contract loans are of type "C" and point at the bank, agent and account saved above.
            Action<BillHdr> contract = b => { b.LoanType = "C"; b.BankID = bank.BankID; b.BailAgentID = agent.BailAgentID; b.BankAccNo = "5000"; };
            // ContractLocalPrice of 700 is the value the "LoanRegister" amount filter matches, and
            // ContractFirstEmployeeID ties the loan to the test user. CustomerPlanDueDay comes
            // back as Intransit.
            var bill = Loan(date, 700, b => { contract(b); b.InvTypeCode = 4; b.ContractFirstEmployeeID = user.UserID; b.ContractLocalPrice = 700; b.CustomerPlanDueDay = 15; });
            var other = Loan(date, 300, b => { contract(b); b.SecondEmployeeID = 77; });   // another salesman's
            Loan(date, 500, b => { contract(b); b.LoanType = "P"; });                     // not a contract loan
            var foreign = Loan(date, 600, b => { contract(b); b.BusinessType = 5; });      // not this shop's business

            // The loan register tab: the contract price and its employee must match.
            var row = Assert.Single(LoanLogic.GetLoanListSale(null, null, date, date, "LoanRegister", 700, null, null));
            // Amt and UnPaidAmt are both 700 because nothing has been paid yet.
            Assert.Equal((bill.BillNo, "Bat", 700m, 700m, 15, "Gold"), (row.InvRef, row.Borrower, row.Amt, row.UnPaidAmt, row.Intransit, row.GoodsNumber));
            Assert.Equal(("Khan", "5000", "Agent"), (row.BankName, row.BankAccNo, row.Bail));
            Assert.Empty(LoanLogic.GetLoanListSale(null, null, date, date, "LoanRegister", 701, null, null));
            Assert.Empty(LoanLogic.GetLoanListSale(null, null, date, date, "LoanRegister", 700, null, null, true));   // not closed
            // An empty tab name with the same amount still finds only this loan.
            Assert.Equal(new[] { bill.BillNo }, LoanLogic.GetLoanListSale(null, null, date, date, "", 700, null, null).Select(l => l.InvRef));   // of any status

            // The other tabs: loans in progress, by first (who made it) or second employee, bill number and type.
            Assert.Equal(new[] { bill.BillNo }, LoanLogic.GetLoanListSale(null, null, date, date, "Loan", 0, null, null).Select(l => l.InvRef));
            // Filtering by the test user as first employee returns two of this test's loans.
            Assert.Equal(2, LoanLogic.GetLoanListSale(null, null, date, date, "Extend", 0, new List<int> { user.UserID }, null).Count);
            Assert.Equal(2, LoanLogic.GetLoanListSale(null, null, date, date, "Close", 0, null, new List<int> { 77 }).Count);
            // The bill number narrows the second-employee filter down to the one loan.
            Assert.Equal(new[] { other.BillNo }, LoanLogic.GetLoanListSale(other.BillNo, null, date, date, "Sale", 0, null, new List<int> { 77 }).Select(l => l.InvRef));
            // The invoice type list of 4 picks out the first loan, whose InvTypeCode is 4.
            Assert.Equal(new[] { bill.BillNo }, LoanLogic.GetLoanListSale(null, new List<int> { 4 }, date, date, "Sale", 0, null, new List<int> { 77 }).Select(l => l.InvRef));

            // The consignment salesman sees the loans he is second employee of.
            if (!SystemLogic.GetUsers().Any(u => u.LoginName == "위탁영업"))
                SystemLogic.SetUsers(new List<User> { new User { Status = "N", LoginName = "위탁영업", NewPassword = "pw", Name = "Consign", Type = "USER" } });
            // The finally block restores the test user even if an assertion fails while the
            // consignment user is logged in.
            try
            {
                // Logging in as the consignment user also sets StartupInfo.CurrentUser, which both
                // the Loan helper and GetLoanListSale then use.
                var consign = StartupInfo.CurrentUser = SystemLogic.Login("위탁영업", "pw");
                var his = Loan(date, 400, b => { contract(b); b.SecondEmployeeID = consign.UserID; });
                // Under this user the "Loan" tab returns the first loan along with the one he is
                // second employee of.
                Assert.Equal(new[] { bill.BillNo, his.BillNo }, LoanLogic.GetLoanListSale(null, null, date, date, "Loan", 0, null, null).Select(l => l.InvRef).OrderBy(n => n));
            }
            finally { TestDb.LogIn(); }

            // Once closed by SetLoanPayment the loan is in the completed tabs, and no longer in progress.
            Assert.Empty(LoanLogic.GetLoanListSale(null, null, date, date, "Loan", 0, null, null, true));
            // Both loans are closed. The foreign loan's BusinessType of 5 must keep it out of the
            // completed tab below.
            Pay(bill, 700, true);
            Pay(foreign, 600, true);
            Assert.Equal(new[] { bill.BillNo }, LoanLogic.GetLoanListSale(null, null, date, date, "Loan", 0, null, null, true).Select(l => l.InvRef));
            Assert.Empty(LoanLogic.GetLoanListSale(null, null, date, date, "Loan", 0, null, null));
            // Once closed, the loan appears in the completed "LoanRegister" tab with the same 700
            // contract price.
            Assert.Equal(new[] { bill.BillNo }, LoanLogic.GetLoanListSale(null, null, date, date, "LoanRegister", 700, null, null, true).Select(l => l.InvRef));
        }
    }
}
