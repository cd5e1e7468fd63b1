using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.BusinessLogic;
using Super.Account.Manager.Entity.Loan;
using Xunit;

namespace Super.Account.Manager.Tests
{
    /// <summary>Areas 1-3: new loans (A3), loan look-up (A5), cash ledger and day book (A11, A12).</summary>
    public class LoanTests
    {
        private static int counter;

        /// <summary>A number no other test uses (bill numbers, register numbers).</summary>
        public static string Unique() => $"{DateTime.Now:HHmmssfff}{++counter}";

        /// <summary>A pawn loan of goods group 1 (Gold) made as the loan screen does, through SetLoanBill.</summary>
        public static BillHdr MakeLoan(DateTime billDate, decimal amount, string regNo = null, List<BillGoods> goods = null, List<BillPicture> pictures = null)
        {
            TestDb.LogIn();
            var bill = new BillHdr
            {
                BillNo = Unique(), BillDate = billDate, RegisterNo = regNo ?? "RG" + Unique(), LoanDay = 30, GoodsGroupID = 1,
                GoodsName = "Ring", GoodsQty = 1, Cost = amount * 2, EndDate = billDate.AddDays(30), LoanAmount = amount,
                MonthRate = 3, DayRate = 0.1m, CalcType = "1", LoanType = "P", RateCalcType = "M", WaitDay = 30, Location = "Safe",
            };
            var borrower = new Borrower { RegNo = bill.RegisterNo, Name = "Bat", LastName = "Dorj", Phone1 = "99001122", Address = "UB" };
            LoanLogic.SetLoanBill(bill, null, borrower, pictures, true, goods);
            return bill;
        }

        [Fact]
        public void SetLoanBillWritesTheLoanAndEverythingThatGoesWithIt()
        {
            var date = new DateTime(2031, 3, 2);
            var goods = new List<BillGoods>
            {
                new BillGoods { GoodsGroupID = 1, GoodsName = "Ring", GoodsQty = 1, Cost = 900, Status = "", SaleStatus = "",
                    DetailValues = new List<BillGoodsDetailValue> { new BillGoodsDetailValue { DetailInfoID = "Purity", DetailID = "24K" } } },
                new BillGoods { GoodsGroupID = 1, GoodsName = "Chain", GoodsQty = 1, Cost = 500, Status = "", SaleStatus = "", DetailValues = new List<BillGoodsDetailValue>() },
            };
            var lastF = SystemLogic.GetInvoiceNumberLoan1("F")[0];
            var bill = MakeLoan(date, 1000, goods: goods, pictures: new List<BillPicture> { new BillPicture { Picture = new byte[] { 1, 2, 3 } } });

            var db = new AxiomDataContext();
            var saved = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            Assert.Equal("F", saved.Status);
            Assert.Equal(date, saved.BeginDate);
            Assert.Equal(-1, saved.ContactStatus);
            Assert.Equal('Y', saved.IsMultiGoods);
            Assert.Equal(lastF + 1, SystemLogic.GetInvoiceNumberLoan1("F")[0]);

            var trans = db.OtherTransactions.Where(t => t.BillHdrID == bill.BillHdrID).ToList();
            var tranId = Assert.Single(trans).TranID;
            Assert.True(tranId > 0);
            Assert.Equal(("F", 1000m, lastF + 1), (trans[0].Type, trans[0].Amount, trans[0].BillNo));
            var history = db.PaymentHistories.Single(h => h.BillHdrID == bill.BillHdrID);
            Assert.Equal(("F", 1000m, tranId), (history.HistoryType, history.PaymentAmount, history.TranID));
            Assert.NotNull(db.DailyInfos.SingleOrDefault(d => d.DailyInfoID == date));
            Assert.NotNull(db.DailyInfos.SingleOrDefault(d => d.DailyInfoID == bill.EndDate));

            var borrower = LoanLogic.GetBorrowerInfo(bill.RegisterNo);
            Assert.Equal((1, 1, "Bat"), (borrower.BeforeLoanCount, borrower.IsActiveLoan, borrower.Name));
            Assert.Equal("Bill", LoanLogic.GetBillPrintInfo(bill.BillHdrID).ReportBillType);

            var billGoods = LoanLogic.GetBillGoods(bill.BillHdrID);
            Assert.Equal(new[] { 1, 2 }, billGoods.Select(g => g.GoodsID));
            Assert.Equal("24K", Assert.Single(billGoods[0].DetailValues).DetailID);
            Assert.Empty(billGoods[1].DetailValues);

            var pictures = LoanLogic.GetBillPicture(new List<int> { bill.BillHdrID });
            Assert.Equal(new byte[] { 1, 2, 3 }, Assert.Single(pictures.GetListObject<BillPicture>(1)).Picture);

            // The same borrower again: the counters grow.
            MakeLoan(date, 500, bill.RegisterNo);
            borrower = LoanLogic.GetBorrowerInfo(bill.RegisterNo);
            Assert.Equal((2, 2), (borrower.BeforeLoanCount, borrower.IsActiveLoan));
        }
    }
}
