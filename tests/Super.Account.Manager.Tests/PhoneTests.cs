/*
 * Exercises the phone-order logic against a live data context: lookup tables, saving orders with
 * their lines and files, the open-order list, order items and deletion. Each test inserts its own
 * rows, either through PhoneDataContext directly or through PhoneLogic, and then reads them back
 * through PhoneLogic. Names and numbers carry the random Tag so that rows from this run can be
 * told apart from rows already in the shared database. The order tests call TestDb.LogIn first,
 * because saved orders are stamped with the current user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.BusinessLogic;
using Super.Account.Manager.Common;
using Super.Account.Manager.Entity.Phone;
using Xunit;
using St = Super.Account.Manager.Common.AppConstants.AppConstans;

namespace Super.Account.Manager.Tests
{
    public class PhoneTests
    {
        /// <summary>
        /// The first 8 of the 32 hex digits of a fresh Guid, so each test run gets its own suffix.
        /// </summary>
        static readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// The cargo window runs from today to today plus ten days, and the open-order list test
        /// expects that end date back unchanged.
        /// </summary>
        static PhoneOrder NewOrder(string no, decimal totalCost = 0, decimal paid = 0) => new PhoneOrder
        {
            OrderNo = no, OrderDate = DateTime.Today, Name = "Order " + no, TotalCost = totalCost, PaidAmount = paid,
            CargoCurrency = "USD", ItemCurrency = "USD", OtherCurrency = "MNT",
            CargoBeginDate = DateTime.Today, CargoEndDate = DateTime.Today.AddDays(10)
        };

        /// <summary>
        /// The amounts scale with the quantity, for example qty 2 gives AmountFcy 20 and Amount
        /// 60000. A file is attached only when a name is passed, and its bytes {1, 2, 3} are
        /// checked after saving.
        /// </summary>
        static PhoneOrderList NewLine(int qty, string file = null) => new PhoneOrderList
        {
            Status = St.CSha, SupplierID = 1, Qty = qty, AmountFcy = qty * 10m, Amount = qty * 30000m,
            File = file == null ? null : new PhoneOrderFile { Status = St.CSha, FileName = file, Data = new byte[] { 1, 2, 3 } }
        };

        [Fact]
        public void LookupsReturnTheirTables()
        {
            var dc = new PhoneDataContext();
            DateTime now = DateTime.Now;
            // The negative view orders put these brands ahead of the rest, with B1 (-2) before B2
            // (-1), which the check on the first two brands depends on.
            dc.Brands.InsertOnSubmit(new Brand { Name = "B2" + Tag, ViewOrder = -1, CreatedDate = now, ModifiedDate = now });
            dc.Brands.InsertOnSubmit(new Brand { Name = "B1" + Tag, ViewOrder = -2, CreatedDate = now, ModifiedDate = now });
            // ImageIndex -5 is what lets this currency be expected as the first one returned.
            dc.Currencies.InsertOnSubmit(new Entity.Phone.Currency { Name = "C" + Tag, ShortName = "CNY", ImageIndex = -5, IsLocal = "N", CreatedDate = now, ModifiedDate = now });
            dc.Cargos.InsertOnSubmit(new Cargo { Name = "K" + Tag, Phone = "99", BankAccount = "1", Address = "A", CreatedDate = now, ModifiedDate = now });
            dc.Marks.InsertOnSubmit(new Mark { Name = "M" + Tag, Color = "Red", Size = "6", IsReturn = "N", CreatedDate = now, ModifiedDate = now });
            dc.Suppliers.InsertOnSubmit(new Supplier { Name = "S" + Tag, CreatedDate = now, ModifiedDate = now });
            dc.SubmitChanges();

            Assert.Equal(new[] { "B1" + Tag, "B2" + Tag }, PhoneLogic.GetBrands().Take(2).Select(b => b.Name));
            Assert.Equal("C" + Tag, PhoneLogic.GetCurrencies().First().Name);
            Assert.Contains(PhoneLogic.GetCargos(), c => c.Name == "K" + Tag && c.BankAccount == "1");
            Assert.Contains(PhoneLogic.GetMarks(), m => m.Name == "M" + Tag && m.Color == "Red");
            Assert.Contains(PhoneLogic.GetSuppliers(), s => s.Name == "S" + Tag);
        }

        [Fact]
        public void SetPhoneOrderNumbersAndSavesLinesAndFiles()
        {
            TestDb.LogIn();
            // Element 0 of the result is the next number in the PhoneOrder series.
            string no = SystemLogic.GetInvoiceNumberLoan1("PhoneOrder")[0].ToString();
            var order = NewOrder(no);
            // Saving with true moves the number series on, as the next assertion shows. The edit
            // below passes false and the number stays put.
            PhoneLogic.SetPhoneOrder(order, new List<PhoneOrderList> { NewLine(2, "a.jpg"), NewLine(3) }, true);

            Assert.NotEqual(no, SystemLogic.GetInvoiceNumberLoan1("PhoneOrder")[0].ToString());
            var info = PhoneLogic.GetPhoneOrderInfo(order.OrderID);
            Assert.Equal(new object[] { no, St.CSha, StartupInfo.CurrentUser.UserID }, new object[] { info.Order.OrderNo, info.Order.Status, info.Order.CreatedBy });
            // Ordered by quantity, the qty 2 line shows its file, while the qty 3 line, saved
            // without a file, shows the placeholder name.
            Assert.Equal(new[] { "a.jpg", "فاقد تصویر" }, info.OrderList.OrderBy(l => l.Qty).Select(l => l.FileName));
            var first = info.OrderList.Single(l => l.Qty == 2);
            Assert.Equal(new byte[] { 1, 2, 3 }, PhoneLogic.GetPhoneOrderFiles().Single(f => f.OrderListID == first.OrderListID).Data);

            // edit a line and replace its file, remove the other: the number stays
            first.Status = St.CEdited; first.Qty = 5;
            first.File = new PhoneOrderFile { Status = St.CSha, FileName = "b.jpg", Data = new byte[] { 9 } };
            var second = info.OrderList.Single(l => l.Qty == 3);
            // A line marked CLoaded is expected to be gone after the save, leaving only the edited
            // line.
            second.Status = St.CLoaded;
            info.Order.Name = "Edited " + no;
            // The number is captured before the save so the test can show that a save with false
            // leaves it unchanged.
            string next = SystemLogic.GetInvoiceNumberLoan1("PhoneOrder")[0].ToString();
            PhoneLogic.SetPhoneOrder(info.Order, new List<PhoneOrderList> { first, second }, false);

            Assert.Equal(next, SystemLogic.GetInvoiceNumberLoan1("PhoneOrder")[0].ToString());
            Assert.Equal("Edited " + no, PhoneLogic.GetPhoneOrderInfo(order.OrderID).Order.Name);
            var line = Assert.Single(PhoneLogic.GetPhoneOrderInfo(order.OrderID).OrderList);
            Assert.Equal(new object[] { 5, "b.jpg" }, new object[] { line.Qty, line.FileName });
            // Only one file row remains for the edited line, so b.jpg replaces a.jpg rather than
            // being added beside it.
            Assert.Single(PhoneLogic.GetPhoneOrderFiles(), f => f.OrderListID == line.OrderListID);
        }

        [Fact]
        public void GetPhoneOrderListShowsOpenOrdersWithPaidPercent()
        {
            TestDb.LogIn();
            // A total of 200 with 50 paid should give a PaymentPercent of 50 / 200 × 100 = 25.
            var open = NewOrder("O" + Tag, 200, 50);
            var closed = NewOrder("C" + Tag);
            PhoneLogic.SetPhoneOrder(open, new List<PhoneOrderList>(), false);
            PhoneLogic.SetPhoneOrder(closed, new List<PhoneOrderList>(), false);
            var dc = new PhoneDataContext();
            // The status is changed through a separate context, outside PhoneLogic, so that the
            // list can be shown to exclude loaded orders.
            dc.PhoneOrders.Single(o => o.OrderID == closed.OrderID).Status = St.CLoaded;
            dc.SubmitChanges();

            var list = PhoneLogic.GetPhoneOrderList();
            Assert.DoesNotContain(list, o => o.OrderID == closed.OrderID);
            var row = Assert.Single(list, o => o.OrderID == open.OrderID);
            Assert.Equal(new object[] { "O" + Tag, St.CSha, 25, DateTime.Today.AddDays(10) }, new object[] { row.OrderNo, row.Status, row.PaymentPercent, row.CargoEndDate });
        }

        [Fact]
        public void GetPhoneOrderItemsNamesMarkAndBrand()
        {
            var dc = new PhoneDataContext();
            DateTime now = DateTime.Now;
            var brand = new Brand { Name = "IB" + Tag, CreatedDate = now, ModifiedDate = now };
            dc.Brands.InsertOnSubmit(brand);
            dc.SubmitChanges();
            var mark = new Mark { Name = "IM" + Tag, BrandID = brand.BrandID, Color = "", Size = "", IsReturn = "N", CreatedDate = now, ModifiedDate = now };
            dc.Marks.InsertOnSubmit(mark);
            dc.SubmitChanges();
            // Next(99999) yields 0 to 99998, so the id falls between 900000 and 999998.
            int orderId = 900000 + new Random().Next(99999);
            // One item points at the real mark and one at MarkID -1, which has no mark. Only the
            // first is expected back.
            foreach (int markId in new[] { mark.MarkID, -1 })
                dc.PhoneOrderItems.InsertOnSubmit(new PhoneOrderItem { OrderID = orderId, MarkID = markId, BarCode = "", Type = "", SerialCode = "", Phone = "", Color = "", Size = "", Running = "", Chap = "", IsReturn = "N", IsNew = "Y", Price = 10, SalePrice = 12.50m, Status = "", CreatedDate = now, ModifiedDate = now });
            dc.SubmitChanges();

            var item = Assert.Single(PhoneLogic.GetPhoneOrderItems(orderId));
            // 12.50m and 12.5m compare equal, because decimal equality ignores trailing zeros.
            Assert.Equal(new object[] { "IM" + Tag, brand.BrandID, "IB" + Tag, mark.MarkID, 12.5m }, new object[] { item.MarkName, item.BrandID, item.BrandName, item.OrderItem.MarkID, item.OrderItem.SalePrice });
        }

        [Fact]
        public void DeletePhoneOrderLeavesNoRows()
        {
            TestDb.LogIn();
            var order = NewOrder("D" + Tag);
            PhoneLogic.SetPhoneOrder(order, new List<PhoneOrderList> { NewLine(1, "d.jpg"), NewLine(4) }, false);
            var keep = NewOrder("K" + Tag);
            // A second order with its own file shows that deletion touches only the given order.
            PhoneLogic.SetPhoneOrder(keep, new List<PhoneOrderList> { NewLine(1, "k.jpg") }, false);

            PhoneLogic.DeletePhoneOrder(order.OrderID);

            var dc = new PhoneDataContext();
            // Reading a deleted order is expected to throw InvalidOperationException, not to
            // return null.
            Assert.Throws<InvalidOperationException>(() => PhoneLogic.GetPhoneOrderInfo(order.OrderID));
            Assert.False(dc.PhoneOrderLists.Any(l => l.OrderID == order.OrderID) || dc.PhoneOrderFiles.Any(f => f.OrderID == order.OrderID));
            Assert.Single(PhoneLogic.GetPhoneOrderInfo(keep.OrderID).OrderList, l => l.FileName == "k.jpg");
        }
    }
}
