/*
 * Exercises the point-of-sale invoice logic: saving an invoice with its detail lines, re-saving
 * it, and the queries for waiting invoices and today's bill number. Items are created first
 * through InfoLogic so that lines can refer to real ItemIDs. SetInvoice returns the new invoice
 * id, which GetInvoiceInfo and the waiting list are then checked against. Counts are read before
 * and after each save because the database is shared with other tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.BusinessLogic;
using Super.Account.Manager.Data.Pos;
using Xunit;

namespace Super.Account.Manager.Tests
{
    public class PosTests
    {
        static Item NewItem(string name)
        {
            // Status New makes SetItems insert the item. The code comes from LoanTests.Unique so
            // that repeated runs do not clash.
            var item = new Item { Status = Super.Data.EntityStatus.New, Code = "P" + LoanTests.Unique(), Name = name };
            InfoLogic.SetItems(new List<Item> { item });
            return item;
        }

        static InvoiceDtl Line(Item item, decimal price, decimal qty)
        {
            // TotalAmount is price times quantity, for example 1000 × 2 = 2000.
            return new InvoiceDtl { ItemID = item.ItemID, Price = price, Qty = qty, TotalAmount = price * qty, CreatedDate = DateTime.Now };
        }

        static Invoice NewInvoice(User user, DateTime date, int billNo, decimal total, string status)
        {
            return new Invoice { InvoiceDate = date, BillNo = billNo, TotalAmount = total, Status = status, CreatedBy = user.UserID, CreatedDate = DateTime.Now,
                CustomerRegNo = "", CustomerFirstName = "", CustomerLastName = "", CustomerAddress = "", CustomerPhone = "", CustomerEMDNo = "", CustomerGender = "" };
        }

        [Fact]
        public void SetInvoiceSavesThenReplacesHeaderAndLines()
        {
            var user = TestDb.LogIn();
            Item tea = NewItem("Tea"), cup = NewItem("Cup");
            // The header total of 5000 matches the lines, 2000 for tea plus 3000 for cup.
            var invoice = NewInvoice(user, DateTime.Now, PosLogic.GetInvoiceBillNo(), 5000, InvoiceStatus.Normal);

            long first = PosLogic.SetInvoice(invoice, new List<InvoiceDtl> { Line(tea, 1000, 2), Line(cup, 3000, 1) });
            var info = PosLogic.GetInvoiceInfo(first);
            Assert.Equal(5000, info.Invoice.TotalAmount);
            // The lines are flattened to sorted strings, so the test does not depend on the order
            // in which they are returned.
            Assert.Equal(new[] { "Cup:3000x1", "Tea:1000x2" }, info.BillDtls.Select(d => d.ItemName + ":" + d.Price.ToString("0") + "x" + d.Qty.ToString("0")).OrderBy(s => s));
            Assert.All(info.BillDtls, d => Assert.Equal(first, d.BillId));
            Assert.Equal(tea.Code, info.BillDtls.Single(d => d.ItemId == tea.ItemID).ItemCode);

            // saved again: the old header and lines are deleted and the invoice is inserted anew
            invoice.TotalAmount = 1000;
            // The same invoice object is saved again, and the result is a new id.
            long second = PosLogic.SetInvoice(invoice, new List<InvoiceDtl> { Line(tea, 1000, 1) });
            Assert.NotEqual(first, second);
            var db = new AxiomDataContext();
            Assert.False(db.Invoices.Any(o => o.InvoiceId == first) || db.InvoiceDtls.Any(o => o.InvoiceID == first));
            Assert.Equal("Tea", PosLogic.GetInvoiceInfo(second).BillDtls.Single().ItemName);
        }

        [Fact]
        public void WaitingInvoicesAndBillNumberOfToday()
        {
            var user = TestDb.LogIn();
            Item item = NewItem("Bread");
            // Both values are read first, so the assertions can compare against them.
            int waiting = PosLogic.GetInvoiceBillWaitCount(), billNo = PosLogic.GetInvoiceBillNo();
            Func<string, DateTime, int, long> save = (status, date, no) => PosLogic.SetInvoice(NewInvoice(user, date, no, 700, status),
                new List<InvoiceDtl> { Line(item, 300, 1), Line(item, 400, 1) });

            // Only the Normal invoice dated today should count as waiting. The Paid one and
            // yesterday's are expected to be left out.
            long normal = save(InvoiceStatus.Normal, DateTime.Now, billNo);
            long paid = save("Paid", DateTime.Now, billNo + 1);
            long yesterday = save(InvoiceStatus.Normal, DateTime.Today.AddDays(-1), billNo + 5);

            Assert.Equal(waiting + 1, PosLogic.GetInvoiceBillWaitCount());
            // Today's bills use billNo and billNo + 1, so the next is billNo + 2. Yesterday's
            // billNo + 5 is not taken into account.
            Assert.Equal(billNo + 2, PosLogic.GetInvoiceBillNo());
            var wait = PosLogic.GetInvoiceWait();
            var row = wait.Single(w => w.InvoiceId == normal);
            // Two lines of 300 and 400 give DtlCount 2 and a total of 700.
            Assert.Equal(2, row.DtlCount);
            Assert.Equal(700, row.TotalAmount);
            Assert.DoesNotContain(wait, w => w.InvoiceId == paid || w.InvoiceId == yesterday);
        }
    }
}
