/*
 * Covers cash and inventory bookkeeping in InvoiceLogic, CashLogic and InventoryLogic. The tests
 * check invoice maps, cash account selection by type, currency rates by date, indicator lists and
 * the yearly cash invoice numbering. That numbering applies when a header's BillNo is
 * Constants.AutoInvoiceNumber. NewCashInvoice and NewPurchase build the headers; each test saves
 * them and reads the rows back through a new AxiomDataContext. Fixed years such as 2060, 2073 and
 * 2083 give a test its own numbering rows, and a unique suffix picks out its accounts and
 * indicators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.BusinessLogic;
using Super.Account.Manager.Common;
using Xunit;

namespace Super.Account.Manager.Tests
{
    public class CashTests
    {

        [Fact]
        public void InvoiceMapIsInsertedThenRedated()
        {
            var user = TestDb.LogIn();
            // Without an id a new map is inserted and its id returned.
            int id = InvoiceLogic.SetInvoiceMap("Map", new DateTime(2060, 1, 2));
            // Passing the id rewrites that map's type and date and returns the same id. CreatedBy
            // stays the user who made it.
            Assert.Equal(id, InvoiceLogic.SetInvoiceMap("Other", new DateTime(2060, 3, 4), id));

            var map = new AxiomDataContext().InvoiceMaps.Single(m => m.InvoiceMapID == id);
            Assert.Equal(("Map", new DateTime(2060, 3, 4), user.UserID), (map.InvType, map.InvDate, map.CreatedBy));
        }

        [Fact]
        public void CashAccountsAreChosenByType()
        {
            TestDb.LogIn();
            string u = LoanTests.Unique();
            var db = new AxiomDataContext();
            var group = new AccountGroup { Name = "Money " + u };
            db.AccountGroups.InsertOnSubmit(group);
            db.SubmitChanges();
            // One account of each type: cash, bank and a third type that no query below should
            // return.
            foreach (var type in new[] { Constants.AccAccountType.Cash, Constants.AccAccountType.Bank, "OTHER" })
                db.Accounts.InsertOnSubmit(new Account { Code = type + u, Name = type, AccountGroupID = group.AccountGroupID, IsPassive = 'Y', IsNoat = 'N', Type = type, CurrencyID = "MNT" });
            db.SubmitChanges();

            // Keeps only this test's accounts and strips the suffix, leaving the type name as the
            // code.
            Func<string, string[]> codes = t => CashLogic.GetCashAccounts(t).Where(a => a.Code.EndsWith(u)).Select(a => a.Code.Replace(u, "")).ToArray();
            // An empty type returns cash and bank accounts but not the other type.
            Assert.Equal(new[] { "CASH", "BANK" }, codes(""));
            Assert.Equal(new[] { "CASH" }, codes(Constants.AccAccountType.Cash));
            Assert.Equal(new[] { "BANK" }, codes(Constants.AccAccountType.Bank));
            // The bill invoice type selects bank accounts only.
            Assert.Equal(new[] { "BANK" }, codes(Constants.AccInvoiceType.Bill));
            // The cash invoice type also returns bank accounts. The row carries its group name,
            // 'Y'/'N' flags as booleans and the currency id, which is compared trimmed.
            var bank = CashLogic.GetCashAccounts(Constants.AccInvoiceType.Cash).Single(a => a.Code == "BANK" + u);
            Assert.Equal(("Money " + u, true, false, "MNT"), (bank.AccountGroupName, bank.IsPassive, bank.IsNoat, bank.CurrencyID.Trim()));
        }

        [Fact]
        public void CurrencyRateIsTheLatestOnOrBeforeTheDate()
        {
            TestDb.LogIn();
            var db = new AxiomDataContext();
            var local = new Currency { Code = "MNT", Name = "Tugrik", IsLocal = 'Y' };
            var usd = new Currency { Code = "USD", Name = "Dollar", IsLocal = 'N' };
            db.Currencies.InsertAllOnSubmit(new[] { local, usd });
            db.SubmitChanges();
            db.CurrencyRates.InsertAllOnSubmit(new[]
            {
                new CurrencyRate { CurrencyID = usd.CurrencyID, RateDate = new DateTime(2024, 1, 1), Rate = 3400 },
                new CurrencyRate { CurrencyID = usd.CurrencyID, RateDate = new DateTime(2024, 2, 1), Rate = 3450 },
                new CurrencyRate { CurrencyID = local.CurrencyID, RateDate = new DateTime(2024, 1, 1), Rate = 7 },
            });
            db.SubmitChanges();

            // January 31 falls between the two rates, so the January 1 rate of 3400 applies.
            var rate = CashLogic.GetCurrencyByDate(usd.CurrencyID, new DateTime(2024, 1, 31));
            Assert.Equal((usd.CurrencyID, "USD", "Dollar", false, 3400m), (rate.CurrencyID, rate.Code, rate.Name, rate.IsLocal, rate.Rate));
            // A rate dated on the day itself is used.
            Assert.Equal(3450m, CashLogic.GetCurrencyByDate(usd.CurrencyID, new DateTime(2024, 2, 1)).Rate);
            // Before the first rate, the rate is 1.
            Assert.Equal(1m, CashLogic.GetCurrencyByDate(usd.CurrencyID, new DateTime(2023, 12, 31)).Rate);
            // The local currency always reports rate 1, even though a rate of 7 is stored for it.
            Assert.Equal((true, 1m), (CashLogic.GetCurrencyByDate(local.CurrencyID, new DateTime(2024, 2, 1)) is var l ? (l.IsLocal, l.Rate) : default));
        }

        [Fact]
        public void NoatIndicatorsOfATypeAreListedByCode()
        {
            TestDb.LogIn();
            string type = "V" + LoanTests.Unique();
            var db = new AxiomDataContext();
            db.NoatIndicators.InsertAllOnSubmit(new[]
            {
                new NoatIndicator { Type = type, Code = "20", Name = "Exempt" },
                new NoatIndicator { Type = type, Code = "10", Name = "Zero rate" },
                new NoatIndicator { Type = "X" + LoanTests.Unique(), Code = "05", Name = "Other" },
            });
            db.SubmitChanges();

            var list = CashLogic.GetNoatIndicatorByType(type);
            // Only the given type is listed, ordered by code, each shown as code, " - ", name.
            Assert.Equal(new[] { "10 - Zero rate", "20 - Exempt" }, list.Select(i => i.DisplayName));
        }

        [Fact]
        public void CashInvoiceTakesTheNextBillNoAndAnInvoiceMap()
        {
            var user = TestDb.LogIn();
            var date = DateTime.Today;
            // The "F" loan counter, read to show that cash numbering does not touch it.
            var lastF = SystemLogic.GetInvoiceNumberLoan1("F")[0];
            var hdr = NewCashInvoice(date);
            CashLogic.SetCashInvoice(hdr, new List<CashInvoiceDetail> { new CashInvoiceDetail { DebitAccountID = 7, CurrencyID = 1, CurrencyRate = 1, Amount = 110, AmountNonVat = 100 } });
            var second = NewCashInvoice(date);
            CashLogic.SetCashInvoice(second, new List<CashInvoiceDetail>());
            // The automatic bill number is one more than the previous cash invoice's.
            Assert.Equal(int.Parse(hdr.BillNo) + 1, int.Parse(second.BillNo));
            Assert.Equal(lastF, SystemLogic.GetInvoiceNumberLoan1("F")[0]);   // the loan series is not the cash numbering
            var nextYear = NewCashInvoice(date.AddYears(1));
            CashLogic.SetCashInvoice(nextYear, new List<CashInvoiceDetail>());
            Assert.Equal("1", nextYear.BillNo);

            var db = new AxiomDataContext();
            Assert.Equal(Constants.AccInvoiceType.Cash, db.InvoiceNumbers.Single(n => n.PeriodYear == date.Year + 1).InvID);
            var saved = db.CashInvoiceHeaders.Single(h => h.InvoiceID == hdr.InvoiceID);
            var map = db.InvoiceMaps.Single(m => m.InvoiceMapID == saved.InvoiceMapID);
            var dtl = db.CashInvoiceDetails.Single(d => d.InvoiceID == hdr.InvoiceID);
            // Saving an automatic-numbered invoice also creates an invoice map of the cash type on
            // the bill date.
            Assert.Equal((Constants.AccInvoiceType.Cash, date, user.UserID), (map.InvType, map.InvDate, saved.CreatedBy));
            // Each detail line is tied to the header's map and stamped with the current user.
            Assert.Equal((saved.InvoiceMapID, 110m, user.UserID), (dtl.InvoiceMapID.Value, dtl.Amount, dtl.ModifiedBy));

            var given = NewCashInvoice(date);
            given.BillNo = "M-5";
            // A given bill number is kept as is, and a passed map id is used instead of a new map.
            CashLogic.SetCashInvoice(given, new List<CashInvoiceDetail>(), saved.InvoiceMapID);
            saved = new AxiomDataContext().CashInvoiceHeaders.Single(h => h.InvoiceID == given.InvoiceID);
            Assert.Equal(("M-5", map.InvoiceMapID), (saved.BillNo, saved.InvoiceMapID));
            // Saving the same header again updates it, so the map still has exactly two headers.
            CashLogic.SetCashInvoice(given, new List<CashInvoiceDetail> { new CashInvoiceDetail() });
            Assert.Equal(2, new AxiomDataContext().CashInvoiceHeaders.Count(h => h.InvoiceMapID == map.InvoiceMapID));
        }

        [Fact]
        public void CashInvoiceWhoseLineFailsSavesNothingAndKeepsItsBillNo()
        {
            TestDb.LogIn();
            var hdr = NewCashInvoice(DateTime.Today);
            // The oversized amount makes the line fail.
            Assert.ThrowsAny<Exception>(() => CashLogic.SetCashInvoice(hdr, new List<CashInvoiceDetail> { new CashInvoiceDetail { Amount = 1e17m } }));
            var next = NewCashInvoice(DateTime.Today);
            CashLogic.SetCashInvoice(next, new List<CashInvoiceDetail>());
            // The next invoice gets the same bill number, so the failed save left neither its
            // number nor its header behind.
            Assert.Equal(hdr.BillNo, next.BillNo);
            Assert.False(new AxiomDataContext().CashInvoiceHeaders.Any(h => h.InvoiceID == hdr.InvoiceID));
        }

        [Fact]
        public void StockPurchaseWritesLinesBalancesAndTheCashExpense()
        {
            var user = TestDb.LogIn();
            var date = new DateTime(2073, 7, 8);
            // Prepares the 2073 numbering before the purchase.
            SystemLogic.InvoiceNumberIncrement(date);
            var cash = NewPurchase(date, Constants.AccInvoiceType.Cash);
            // A cash purchase writes the stock line, a balance row and a cash expense, all under
            // the purchase's map.
            InventoryLogic.SetInventoryPurchase(cash, new List<InventoryDtl> { new InventoryDtl { ItemID = 3, KeeperID = 4, Qty = 2, UnitPrice = 55, UnitPriceNonVat = 50, TotalAmount = 110, TotalAmountNonVat = 100 } });

            var db = new AxiomDataContext();
            var map = db.InvoiceMaps.Single(m => m.InvoiceMapID == cash.InvoiceMapID);
            var dtl = db.InventoryDtls.Single(d => d.InvoiceID == cash.InvoiceID);
            var balance = db.InventoryBalances.Single(b => b.InvoiceMapID == cash.InvoiceMapID);
            Assert.Equal((Constants.AccInvoiceType.Cash, date, user.UserID), (map.InvType, map.InvDate, cash.CreatedBy));
            Assert.Equal((55m, 2m, 4), (dtl.Cost, dtl.Qty, dtl.KeeperID));
            // The balance takes its account from the purchase's credit account 21, and its cost
            // from the unit price of 55.
            Assert.Equal((3, 4, 21, 2m, 55m, 110m, 100m, date), (balance.ItemID, balance.KeeperID, balance.AccountID, balance.Qty, balance.Cost, balance.TotalAmount, balance.TotalAmountNonVat, balance.InvDate));
            var expense = db.CashInvoiceHeaders.Single(h => h.InvoiceMapID == cash.InvoiceMapID);
            var line = db.CashInvoiceDetails.Single(d => d.InvoiceID == expense.InvoiceID);
            // The expense copies the header amount, credit account and customer. After the
            // increment, its bill number is "2".
            Assert.Equal((Constants.AccInvoiceType.CashExpense, "2", 110m, 21, 9), (expense.InvType, expense.BillNo, expense.Amount, expense.CreditAccountID, expense.CustomerID));
            // The expense line debits account 22 in the purchase's currency at rate 3.5.
            Assert.Equal((22, 2, 3.5m, 110m), (line.DebitAccountID, line.CurrencyID, line.CurrencyRate, line.Amount));
            // The 2073 cash counter ends at 3 after the increment and the purchase.
            Assert.Equal(3, db.InvoiceNumbers.Single(n => n.PeriodYear == 2073).Last);

            var bill = NewPurchase(date, Constants.AccInvoiceType.Bill);
            InventoryLogic.SetInventoryPurchase(bill, new List<InventoryDtl>());
            // A purchase on a bill writes no cash expense.
            Assert.False(new AxiomDataContext().CashInvoiceHeaders.Any(h => h.InvoiceMapID == bill.InvoiceMapID));
        }

        [Fact]
        public void NewYearCashNumberingKeepsToTheCashSeries()
        {
            TestDb.LogIn();
            var date = new DateTime(2083, 2, 3);
            var db = new AxiomDataContext();
            // Rows of another series in the same and the previous year must not feed the cash
            // numbering.
            db.InvoiceNumbers.InsertOnSubmit(new InvoiceNumber { InvID = "Other", PeriodYear = 2083, PeriodMonth = 1, Prefix = "X", Start = 5, Last = 9 });
            // The cash series' last number from 2082 is not carried into 2083.
            db.InvoiceNumbers.InsertOnSubmit(new InvoiceNumber { InvID = Constants.AccInvoiceType.Cash, PeriodYear = 2082, PeriodMonth = 1, Prefix = "", Start = 1, Last = 40 });
            db.InvoiceNumbers.InsertOnSubmit(new InvoiceNumber { InvID = "Other", PeriodYear = 2082, PeriodMonth = 1, Prefix = "X", Start = 5, Last = 9 });
            db.SubmitChanges();
            var first = NewCashInvoice(date);
            CashLogic.SetCashInvoice(first, new List<CashInvoiceDetail>());
            var second = NewCashInvoice(date);
            CashLogic.SetCashInvoice(second, new List<CashInvoiceDetail>());
            // The first 2083 cash invoice gets "1" and the next "2".
            Assert.Equal(("1", "2"), (first.BillNo, second.BillNo));
        }

        /// <summary>
        /// Constants.AutoInvoiceNumber as BillNo makes SetCashInvoice assign the next cash number.
        /// It writes that number back into the header.
        /// </summary>
        static CashInvoiceHeader NewCashInvoice(DateTime date) =>
            new CashInvoiceHeader { BillNo = Constants.AutoInvoiceNumber, BillDate = date, InvType = Constants.AccInvoiceType.Cash, CreditAccountID = 5, CustomerID = 6, Amount = 110, AmountNonVat = 100, IsVat = 'Y' };

        static InventoryHdr NewPurchase(DateTime date, string invType) =>
            new InventoryHdr { InvType = invType, BillDate = date, CreditAccountID = 21, DebitAccountID = 22, CustomerID = 9, Amount = 110, AmountNonVat = 100, IsVat = 'Y', CurrencyID = 2, CurrencyRate = 3.5m, Note = "Stock" };
    }
}
