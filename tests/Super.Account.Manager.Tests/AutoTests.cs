/*
 * Exercises AutoLogic against the test database using requests built by MakeRequest. MakeRequest
 * logs in and calls CreateRequest with a borrower, contract, car, contact, asset and picture, plus
 * an optional four-row schedule from Schedule. Most checks read rows back through a new
 * AxiomDataContext or through GetRequestInfo and GetLoanInfo, so they see what was committed.
 * Values shared with other tests, such as invoice-number series and dashboard counts, are compared
 * as before-and-after differences. Unique registration numbers, bill numbers and group names keep
 * each test's rows apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.BusinessLogic;
using Super.Account.Manager.Common;
using Super.Account.Manager.Data;
using Super.Account.Manager.Data.Loan.Auto;
using Super.Account.Manager.Entity.Loan.Auto;
using Xunit;

namespace Super.Account.Manager.Tests
{
    /// <summary>Car and asset loan requests, their numbering, undo and lookups, dashboards, the season report, templates and bill-number formats.</summary>
    public class AutoTests
    {
        private const string Car = "Автомашин";

        /// <summary>A request with its loan made as the request screen does, through CreateRequest: a contract and a
        /// schedule of a start row and three monthly payment rows from billDate, a contact, an asset, a picture and the car.</summary>
        private static BillHdr MakeRequest(DateTime billDate, decimal amount, string loanType = Car, string regNo = null, int goodsGroupId = 3, string billNo = null, string name = "Bold", bool withDetails = true, DateTime? endDate = null, DateTime? scheduleFrom = null, bool withSchedule = true)
        {
            TestDb.LogIn();
            regNo = regNo ?? "AU" + LoanTests.Unique();
            var bill = new BillHdr
            {
                BillNo = billNo ?? LoanTests.Unique(), BillDate = billDate, BeginDate = billDate, EndDate = endDate ?? billDate.AddDays(30), RegisterNo = regNo,
                LoanDay = 90, GoodsGroupID = goodsGroupId, GoodsName = "Prius 2015", GoodsQty = 1, Cost = amount * 2, LoanAmount = amount, MonthRate = 3,
                CalcType = "1", LoanType = loanType, RateCalcType = "M", ContactNote = "", IsMultiGoods = 'N', IsContact = 'N',
            };
            // GetRequestList returns this "RQ"-prefixed bill number as RequestNo.
            var request = new BillHdrRequest { RequestNo = "RQ" + bill.BillNo, RequestDate = billDate, RegisterNo = regNo };
            var borrower = new Borrower { RegNo = regNo, Name = name, LastName = "Dorj", Phone1 = "99112233", Phone2 = "88112233", Address = "UB" };
            var contacts = new List<BillHdrContact> { new BillHdrContact { ContactName = "Saraa", ContactType = "01", ContactPhone = "99001100", EntityStatus = AutoConstants.STR_AUTO_DTL_STATUS_ADDED } };
            var assets = new List<BillAsset> { new BillAsset { AssetTypeName = "Flat", AssetAmount = 1, AssetOrg = "UB", AssetGerchilgeeNo = "G1", AssetRealGerchilgeeNo = "R1", AssetName = "Flat 12", EntityStatus = AutoConstants.STR_AUTO_DTL_STATUS_ADDED } };
            var contract = new BillContract { ContractDate = billDate, LoanAmount = amount, DurationMonth = 3, PaymentFrequency = "M", RateDay = "1", IsBankCalculation = "N", IsAmountRound = "N" };
            // The VIN is built from the bill number, so each call gets a different one.
            var car = new BillCar { CarNo = "1234УБА", AutoTypeId = 1, ManufacturerId = "TOYOTA", AutoMarkId = "PRIUS", Motor = "1.8", BuildYear = 2015, ImportedDate = billDate, VIN = "JT" + bill.BillNo, Control = "01", Khrop = "", Fuel = "03", CarInfo = "", CarDetail = "" };
            // With withDetails false, null is passed for both contacts and assets. With
            // withSchedule false, no schedule is passed, which is the case where GetRequestInfo
            // leaves FinishDate unset. For amount 3000, Schedule gives rows with LoanAmount 3000,
            // 3000, 2000, 1000 and TotalAmount 0, 1090, 1090, 1090, where 1090 is 1000 principal
            // plus 90 interest.
            AutoLogic.CreateRequest(request, borrower, true, true, withDetails ? contacts : null, new BorrowerPicture { Picture = new byte[] { 7, 8 } }, bill, contract, car, withSchedule ? Schedule(scheduleFrom ?? billDate, amount, "003") : null, withDetails ? assets : null);
            return bill;
        }

        /// <summary>A start row (LoanDay 0) and three monthly rows paying a third of the amount and 3% interest.</summary>
        private static List<PaymentSchedule> Schedule(DateTime from, decimal amount, params string[] statuses) =>
            Enumerable.Range(0, 4).Select(i => new PaymentSchedule
            {
                ScheduleDate = from.AddMonths(i), LoanDay = i == 0 ? 0 : 30, LoanAmount = amount - amount / 3 * Math.Max(i - 1, 0),
                GiveLoanAmount = i == 0 ? 0 : amount / 3, RateLoanAmount = i == 0 ? 0 : amount * 0.03m, TotalAmount = i == 0 ? 0 : amount / 3 + amount * 0.03m,
                Status = i == 0 ? "003" : statuses[Math.Min(i - 1, statuses.Length - 1)],
            }).ToList();

        /// <summary>
        /// Inserts and commits the group at once so its GoodsGroupID is set before callers pass it
        /// to requests, formats or the season report.
        /// </summary>
        private static GoodsGroup NewGoodsGroup(string name)
        {
            TestDb.LogIn();
            var db = new AxiomDataContext();
            var group = new GoodsGroup { Name = name, SortedOrder = "9", LoanDay = 30, MonthRate = 3, LossRate = 1, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };
            db.GoodsGroups.InsertOnSubmit(group);
            db.SubmitChanges();
            return group;
        }

        [Fact]
        public void CreateRequestWritesTheRequestTheLoanAndWhatGoesWithIt()
        {
            var user = TestDb.LogIn();
            var date = new DateTime(2032, 2, 3);
            // Reads the current numbers of the three loan series before the request, because other
            // tests advance them too and only the difference can be checked.
            var last = new[] { "001", "002", "003" }.Select(n => SystemLogic.GetInvoiceNumberLoan1(n)[0]).ToArray();
            var bill = MakeRequest(date, 3000);

            var db = new AxiomDataContext();
            var saved = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            Assert.Equal(("001", user.UserID), (saved.Status, saved.CreatedBy));
            Assert.Equal(new[] { last[0] + 1, last[1] + 1, last[2] }, new[] { "001", "002", "003" }.Select(n => SystemLogic.GetInvoiceNumberLoan1(n)[0]));
            var request = db.BillHdrRequest.Single(r => r.BillHdrID == bill.BillHdrID);
            Assert.Equal("001", request.RequestStatus);
            // Exactly one transaction is dated on the bill date. Its Type "001" and Amount 3000
            // are checked next.
            var trans = Assert.Single(db.OtherTransactions.Where(t => t.BillHdrID == bill.BillHdrID && t.BillDate == date));
            Assert.Equal(("001", 3000m, request.TranId, last[0] + 1, date), (trans.Type, trans.Amount, trans.TranID, trans.BillNo, trans.BillDate));
            var history = Assert.Single(db.PaymentHistories.Where(p => p.BillHdrID == bill.BillHdrID));
            // The single payment history row holds the full amount, the request's TranId and the
            // EndDate the bill was saved with.
            Assert.Equal(("УМ", 3000m, request.TranId, bill.EndDate), (history.HistoryType, history.PaymentAmount, history.TranID, history.EndDate));

            var info = AutoLogic.GetRequestInfo(bill.BillHdrID);
            // A borrower seen for the first time has no earlier loans and no active loan.
            Assert.Equal(("Bold", 0, 0), (info.Borrower.Name, info.Borrower.BeforeLoanCount, info.Borrower.IsActiveLoan));
            Assert.Equal(request.BillHdrRequestID, info.BillHdrRequest.BillHdrRequestID);
            var contact = Assert.Single(info.BillHdrContacts);
            Assert.Equal(("Saraa", AutoConstants.STR_AUDIT_STATUS_REQUESTED), (contact.ContactName, contact.Status));
            Assert.Equal(new byte[] { 7, 8 }, info.BorrowerPicture.Picture);
            Assert.Equal((3000m, 3), (info.BillContract.LoanAmount, info.BillContract.DurationMonth));
            Assert.Equal("PRIUS", Assert.Single(info.BillCars).AutoMarkId);
            Assert.Equal("Flat 12", Assert.Single(info.BillAssets).AssetName);
            Assert.Equal((date.AddMonths(1), date.AddMonths(3)), (info.StartDate, info.FinishDate));
            var schedule = db.PaymentSchedules.Where(p => p.BillHdrID == bill.BillHdrID).ToList();
            Assert.Equal(4, schedule.Count);
            // All four rows carry the contract id assigned on save, including the start row.
            Assert.All(schedule, p => Assert.Equal(("003", info.BillContract.BillContractID), (p.Status, p.BillContractID)));

            var loan = AutoLogic.GetLoanInfo(bill.BillHdrID);
            // GetLoanInfo sees the same contract and all four rows, and reports the same StartDate
            // as GetRequestInfo.
            Assert.Equal((info.BillContract.BillContractID, 4, date.AddMonths(1)), (loan.BillContract.BillContractID, loan.PaymentSchedules.Count, loan.StartDate));
            Assert.Equal(date, loan.PaymentSchedules[0].ScheduleDate);

            // The same borrower again, an asset loan without contacts or assets: the borrower is updated, no car is kept,
            // the bill number series is "003", the picture still finds its request.
            var second = MakeRequest(date.AddDays(1), 500, "Үл хөдлөх", bill.RegisterNo, name: "Bolor", withDetails: false);
            // last[2] was read before both requests, so a difference of exactly one also shows the
            // car request left this series alone.
            Assert.Equal(last[2] + 1, SystemLogic.GetInvoiceNumberLoan1("003")[0]);
            // Saving with an existing RegNo rewrites that borrower row rather than adding a second
            // one.
            var borrowers = new AxiomDataContext().Borrowers.Where(b => b.RegNo == bill.RegisterNo).ToList();
            Assert.Equal("Bolor", Assert.Single(borrowers).Name);
            var secondInfo = AutoLogic.GetRequestInfo(second.BillHdrID);
            Assert.Equal((0, 0, 0), (secondInfo.BillCars.Count, secondInfo.BillHdrContacts.Count, secondInfo.BillAssets.Count));
            Assert.Equal(new byte[] { 7, 8 }, secondInfo.BorrowerPicture.Picture);

            // Requests in a range, newest first, with the bill and the borrower.
            var list = AutoLogic.GetRequestList(null, date, date.AddDays(1)).Where(r => r.BorrowerRegNo == bill.RegisterNo).ToList();
            // The second request, dated a day later, comes first.
            Assert.Equal(new[] { second.BillHdrID, bill.BillHdrID }, list.Select(r => r.BillHdrID));
            // The full name is the last name's initial followed by the first name. It already
            // shows the updated first name on the first request because both requests share one
            // borrower row. The phone field is Phone1 and Phone2 joined by " / ".
            Assert.Equal(("D. Bolor", "99112233 / 88112233", 6000m, 3000m, "Prius 2015", bill.BillNo, "RQ" + bill.BillNo, request.TranId),
                (list[1].BorrowerFullName, list[1].BorrowerPhone, list[1].CostAmount, list[1].LoanAmount, list[1].GoodsName, list[1].BillNo, list[1].RequestNo, list[1].TranID));
            // A range starting after both request dates contains neither.
            Assert.DoesNotContain(AutoLogic.GetRequestList(null, date.AddDays(2), date.AddDays(3)), r => r.BorrowerRegNo == bill.RegisterNo);

            // A request whose schedule is not drawn yet has no finish date.
            var unplanned = MakeRequest(date, 800, withSchedule: false);
            // FinishDate stays default(DateTime) because no payment rows exist to take it from.
            Assert.Equal(default(DateTime), AutoLogic.GetRequestInfo(unplanned.BillHdrID).FinishDate);
        }

        [Fact]
        public void RequestListOfTodayReachesThreeMonthsAhead()
        {
            // Dated two months ahead, so it falls outside a plain today-to-today range.
            var bill = MakeRequest(DateTime.Today.AddMonths(2), 100);
            // With both bounds equal to today, the list reaches three months ahead and includes
            // the request.
            Assert.Contains(AutoLogic.GetRequestList("", DateTime.Today, DateTime.Today), r => r.BillHdrID == bill.BillHdrID);
            // With the end one day later, the range is used as given, and the request two months
            // out is left out.
            Assert.DoesNotContain(AutoLogic.GetRequestList("", DateTime.Today, DateTime.Today.AddDays(1)), r => r.BillHdrID == bill.BillHdrID);
        }

        [Fact]
        public void SaveAssetsAddsRemovesAndModifies()
        {
            var bill = MakeRequest(new DateTime(2032, 3, 4), 1000);
            var flat = AutoLogic.GetRequestInfo(bill.BillHdrID).BillAssets[0];
            var garage = new BillAsset { AssetTypeName = "Garage", AssetAmount = 1, AssetOrg = "UB", AssetGerchilgeeNo = "G2", AssetRealGerchilgeeNo = "R2", AssetName = "Garage 3", EntityStatus = AutoConstants.STR_AUTO_DTL_STATUS_ADDED };
            // The returned list holds every live asset of the bill, old and new. The next call
            // refers to the garage by garage.BillAssetId.
            var live = AutoLogic.SaveAssets(bill.BillHdrID, new List<BillAsset> { garage });
            Assert.Equal(new[] { "Flat 12", "Garage 3" }, live.OrderBy(a => a.BillAssetId).Select(a => a.AssetName));

            // One call can remove one asset and modify another. The modified row takes every field
            // passed, and the removed row stays in the table, marked deleted.
            live = AutoLogic.SaveAssets(bill.BillHdrID, new List<BillAsset>
            {
                new BillAsset { BillAssetId = flat.BillAssetId, EntityStatus = AutoConstants.STR_AUTO_DTL_STATUS_REMOVED },
                new BillAsset { BillAssetId = garage.BillAssetId, AssetTypeName = "Garage", AssetAmount = 2, AssetOrg = "Darkhan", AssetGerchilgeeNo = "G3", AssetRealGerchilgeeNo = "R3", AssetName = "Two garages", EntityStatus = AutoConstants.STR_AUTO_DTL_STATUS_MODIFIED },
            });
            var kept = Assert.Single(live);
            Assert.Equal(("Two garages", 2, "Darkhan", "G3", "R3"), (kept.AssetName, kept.AssetAmount, kept.AssetOrg, kept.AssetGerchilgeeNo, kept.AssetRealGerchilgeeNo));
            var removed = new AxiomDataContext().BillAssets.Single(a => a.BillAssetId == flat.BillAssetId);
            // Removal is a soft delete: IsDeleted becomes 1 and DeletedBy is the current user.
            Assert.Equal((1, TestDb.LogIn().UserID), (removed.IsDeleted, removed.DeletedBy));
            // Removing an id that does not exist throws InvalidOperationException, and nothing is
            // saved.
            Assert.Throws<InvalidOperationException>(() => AutoLogic.SaveAssets(bill.BillHdrID, new List<BillAsset> { new BillAsset { BillAssetId = -1, EntityStatus = AutoConstants.STR_AUTO_DTL_STATUS_REMOVED } }));
        }

        [Fact]
        public void ChangeGraphicScheduleRePlansTheLoanAndDeleteBillHistoryUndoesIt()
        {
            // Schedule(date, 3000, null, "003") leaves row 1 unpaid (null) and rows 2 and 3 as
            // "003". Each of those rows totals 1090: 1000 principal plus 90 interest.
            var date = new DateTime(2032, 4, 5);
            var bill = MakeRequest(date, 3000);
            // The change date becomes the contract's ContractDate, and the booking date of the
            // transactions it writes.
            var changed = date.AddMonths(1);

            // The first payment row is paid now (Status null): it becomes a GraphicPayment; 600 is added to the loan.
            AutoLogic.ChangeGraphicSchedule(bill.BillHdrID, new BillContract { LoanAmount = 3600, DurationMonth = 3, PaymentFrequency = "M", RateDay = "1", IsBankCalculation = "N", IsAmountRound = "N" },
                Schedule(date, 3000, null, "003"), 600, changed, false);

            var db = new AxiomDataContext();
            var loan = AutoLogic.GetLoanInfo(bill.BillHdrID);
            var tranId = loan.BillContract.TranID;
            Assert.Equal(changed, loan.BillContract.ContractDate);
            // The null row is stored as "004". The start row and the remaining rows keep "003".
            Assert.Equal(new[] { "003", "004", "003", "003" }, loan.PaymentSchedules.Select(p => p.Status));
            var paid = Assert.Single(db.GraphicPayments.Where(g => g.BillHdrID == bill.BillHdrID));
            // The payment's LoanAmount 2600 is the new 3600 loan less the 1000 principal of the
            // paid row. AddedLoanAmount is the 600, and TotalAmount is that row's 1090.
            Assert.Equal((tranId, date.AddMonths(1), 2600m, 600m, 1090m), (paid.TranID, paid.MustPaymentDate, paid.LoanAmount, paid.AddedLoanAmount, paid.TotalAmount));
            var trans = db.OtherTransactions.Where(t => t.TranID == tranId).OrderBy(t => t.TransactionID).ToList();
            // Two transactions in this order: the 600 added as "006", then the paid row's 90
            // interest as "004", both dated on the change date.
            Assert.Equal(new[] { ("006", 600m, changed), ("004", 90m, changed) }, trans.Select(t => (t.Type, t.Amount, t.BillDate)));
            var history = db.BillHdrHistories.Single(h => h.BillHdrID == bill.BillHdrID && h.TranID == tranId);
            // The history row keeps the loan amount from before the change, 3000, under the
            // change's TranID.
            Assert.Equal(("006", 3000m), (history.HistoryStatus, history.LoanAmount));
            var hdr = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            Assert.Equal((3600m, date.AddMonths(2)), (hdr.LoanAmount, hdr.EndDate));   // EndDate: the next row still to pay

            // Undoes every effect tied to the TranID: amount and EndDate return, the graphic
            // payment and transactions go, and GetLoanInfo falls back to the request's contract.
            AutoLogic.DeleteBillHistory(bill.BillHdrID, tranId);
            db = new AxiomDataContext();
            hdr = db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID);
            Assert.Equal((3000m, bill.EndDate), (hdr.LoanAmount, hdr.EndDate));
            Assert.Empty(db.GraphicPayments.Where(g => g.BillHdrID == bill.BillHdrID));
            Assert.Empty(db.OtherTransactions.Where(t => t.TranID == tranId));
            Assert.Equal(AutoLogic.GetRequestInfo(bill.BillHdrID).BillContract.BillContractID, AutoLogic.GetLoanInfo(bill.BillHdrID).BillContract.BillContractID);
            // Assert.Throws needs the exact type, so an unknown TranID raises a plain Exception.
            Assert.Throws<Exception>(() => AutoLogic.DeleteBillHistory(bill.BillHdrID, tranId + 100000));

            // Less is owed: 400 comes off the loan, booked as "004".
            AutoLogic.ChangeGraphicSchedule(bill.BillHdrID, new BillContract { LoanAmount = 2600, DurationMonth = 3, PaymentFrequency = "M", RateDay = "1", IsBankCalculation = "N", IsAmountRound = "N" },
                Schedule(date, 2600, "003"), -400, changed, true);
            // Only this "004" row exists now, because the 90 booked earlier was deleted with the
            // undone change. It is dated today, not on the change date passed in.
            db = new AxiomDataContext();
            var cut = db.OtherTransactions.Where(t => t.BillHdrID == bill.BillHdrID && t.Type == "004").ToList();
            Assert.Equal((400m, DateTime.Today), (Assert.Single(cut).Amount, cut[0].BillDate.Date));
            // With no row paid, EndDate is row 1's date, one month after the start.
            Assert.Equal((2600m, date.AddMonths(1)), (db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID).LoanAmount, db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID).EndDate));
        }

        [Fact]
        public void NextTranIdAndBillNumbersOfAGoodsGroup()
        {
            TestDb.LogIn();
            var db = new AxiomDataContext();
            // Two calls on one context give consecutive ids, so each call takes a number from the
            // series.
            var first = AutoLogic.GetNextTranId(db);
            Assert.Equal(first + 1, AutoLogic.GetNextTranId(db));
            Assert.True(LoanLogic.GetNextTranId(db) > first + 1);   // one series with LoanLogic's

            var group = NewGoodsGroup("Truck " + LoanTests.Unique());
            Assert.Equal("", AutoLogic.GetNextBillNo(group.GoodsGroupID));   // no format yet
            // An empty template list still saves the format details.
            AutoLogic.SetTemplateGoodsGroup(new List<TemplateByGroupData>(), new List<GoodsGroupDetailData>
            {
                new GoodsGroupDetailData(group, null) { PrefixBillNo = "TR", FormatBillNo = "0000", IsAuto = "Y", LoanType = Car },
            });
            var detail = Assert.Single(AutoLogic.GetGoodsGroupDetailDatas(), d => d.GoodsGroupId == group.GoodsGroupID);
            Assert.True(detail.DetailId > 0);
            Assert.Equal(("TR", "0000", "Y", Car), (detail.PrefixBillNo, detail.FormatBillNo, detail.IsAuto, detail.LoanType));
            Assert.Contains(AutoLogic.GetGoodsGroupDetailDatas(), d => d.GoodsGroupId == 1 && d.DetailId == 0);   // groups without a format too

            // Prefix "TR" plus the counter padded to the "0000" format: TR0001.
            Assert.Equal("TR0001", AutoLogic.GetNextBillNo(group.GoodsGroupID));
            MakeRequest(new DateTime(2032, 5, 6), 100, goodsGroupId: group.GoodsGroupID, billNo: "TR0009");
            MakeRequest(new DateTime(2032, 5, 6), 100, goodsGroupId: group.GoodsGroupID, billNo: "TRX12");
            // TR0009 sets the highest number to 9, so the next is TR0010. TRX12 does not raise it.
            Assert.Equal("TR0010", AutoLogic.GetNextBillNo(group.GoodsGroupID));

            // Changes the prefix and format of the saved detail in place.
            detail.PrefixBillNo = "B";
            detail.FormatBillNo = "000000";
            AutoLogic.SetTemplateGoodsGroup(new List<TemplateByGroupData>(), new List<GoodsGroupDetailData> { detail });
            // No bill carries prefix "B", so numbering starts at 1, padded to six digits.
            Assert.Equal("B000001", AutoLogic.GetNextBillNo(group.GoodsGroupID));
            // Because DetailId was set, the save updated the group's one detail row instead of
            // adding a second.
            Assert.Single(AutoLogic.GetGoodsGroupDetailDatas(), d => d.GoodsGroupId == group.GoodsGroupID);
        }

        [Fact]
        public void TemplatesAreAssignedToTheFirstFourGoodsGroups()
        {
            TestDb.LogIn();
            var name = "Contract " + LoanTests.Unique();
            var db = new AxiomDataContext();
            // Template ids are given explicitly: one past the current maximum, or 1 when the table
            // is empty.
            db.Templates.InsertOnSubmit(new Template { Id = (db.Templates.Max(t => (int?)t.Id) ?? 0) + 1, Name = name, DisplayName = "Car contract" });
            db.SubmitChanges();

            var config = AutoLogic.GetTemplateByGroups();
            var groups = config.GoodsGroups;
            // Goods groups come back ordered by name with ordinal comparison.
            Assert.Equal(groups.Select(g => g.Name).OrderBy(n => n, StringComparer.Ordinal), groups.Select(g => g.Name));
            var data = config.Datas.Single(d => d.TemplateName == name);
            // The three group columns hold the first three groups in that order. A template with
            // no rows starts unchecked.
            Assert.Equal(("Car contract", groups[0].GoodsGroupID, groups[1].GoodsGroupID, groups[2].GoodsGroupID, false), (data.TemplateDisplayName, data.GoodsGroupId1, data.GoodsGroupId2, data.GoodsGroupId3, data.CheckedGoodsGroupId1));

            data.CheckedGoodsGroupId1 = true;
            data.CheckedGoodsGroupId3 = true;
            // A null detail list saves only the template assignments.
            AutoLogic.SetTemplateGoodsGroup(new List<TemplateByGroupData> { data }, null);
            Assert.Equal("Car contract", Assert.Single(AutoLogic.GetTemplatesByGroup(groups[0].GoodsGroupID), t => t.Name == name).DisplayName);
            data = AutoLogic.GetTemplateByGroups().Datas.Single(d => d.TemplateName == name);
            // The ticks read back exactly as saved: groups one and three.
            Assert.Equal((true, false, true), (data.CheckedGoodsGroupId1, data.CheckedGoodsGroupId2, data.CheckedGoodsGroupId3));

            data.CheckedGoodsGroupId1 = false;   // the template's rows are written anew
            AutoLogic.SetTemplateGoodsGroup(new List<TemplateByGroupData> { data }, null);
            Assert.DoesNotContain(AutoLogic.GetTemplatesByGroup(groups[0].GoodsGroupID), t => t.Name == name);
            // Only the row for group three is left after the rewrite.
            Assert.Single(new AxiomDataContext().TemplateByGroups.Where(t => t.TemplateName == name));
        }

        [Fact]
        public void ContactTypesAndColors()
        {
            TestDb.LogIn();
            // The first four contact type ids come back in code order.
            Assert.Equal(new[] { "01", "02", "03", "04" }, AutoLogic.GetContactTypes().Select(t => t.ContactTypeId).Take(4));
            var id = LoanTests.Unique();
            InfoLogic.SetAutoColor(new AutoColor { Name = "Zz white " + id }, true);
            InfoLogic.SetAutoColor(new AutoColor { Name = "Zz black " + id }, true);
            var colors = AutoLogic.GetAutoColors().Select(c => c.Name).ToList();
            // Colours are listed by name, ignoring case, so the two new names sort "black" before
            // "white".
            Assert.Equal(colors.OrderBy(n => n, StringComparer.OrdinalIgnoreCase), colors);
            Assert.True(colors.IndexOf("Zz black " + id) < colors.IndexOf("Zz white " + id));
        }

        /// <summary>
        /// The dashboard puts its counts in a HashMap as the first object of the collection. Each
        /// count is read by key and cast to int.
        /// </summary>
        private static int Count(CustomCollection status, string key) => (int)((HashMap)status.GetObject(0)).Get(key);

        [Fact]
        public void DashboardCountsLoansByDueDateAndTodaysReContacts()
        {
            var keys = new[] { "ALL_COUNT", "ACTIVE_COUNT", "OVERDUE_COUNT", "ACTIVE_FIRST_LEVEL_COUNT", "ACTIVE_SECOND_LEVEL_COUNT", "ACTIVE_THIRD_LEVEL_COUNT", "ACTIVE_FOURTH_LEVEL_COUNT", "ACTIVE_TODAY_COUNT" };
            TestDb.LogIn();
            // Counts are taken before and after, because loans from other tests are also in the
            // database.
            var before = AutoLogic.GetDashboardStatusInfo();
            var today = DateTime.Today;
            MakeRequest(today, 100, endDate: today);                          // due today: active
            MakeRequest(today, 100, endDate: today.AddDays(-3));              // 3 days late
            MakeRequest(today, 100, endDate: today.AddDays(-8));              // 8 days late
            MakeRequest(today, 100, endDate: today.AddDays(-20));             // 20 days late
            var late = MakeRequest(today, 100, endDate: today.AddDays(-60));  // 60 days late
            var db = new AxiomDataContext();
            // Two contact rows for the 60-day loan: one flagged yes and due for re-contact later
            // today, one flagged "N".
            db.ContactInfos.InsertOnSubmit(new ContactInfo { BillHdrId = late.BillHdrID, ContactDate = today, ReContactDate = today.AddHours(15), ShowWarning = AutoConstants.STR_DB_YES, CreatedDate = today });
            db.ContactInfos.InsertOnSubmit(new ContactInfo { BillHdrId = late.BillHdrID, ContactDate = today, ReContactDate = today, ShowWarning = "N", CreatedDate = today });
            db.SubmitChanges();

            var after = AutoLogic.GetDashboardStatusInfo();
            // Five new loans: one active because it is due today, four overdue. The four delays of
            // 3, 8, 20 and 60 days each raise a different level by one, and the two contact rows
            // together raise today's count by one.
            Assert.Equal(new[] { 5, 1, 4, 1, 1, 1, 1, 1 }, keys.Select(k => Count(after, k) - Count(before, k)));
        }

        [Fact]
        public void DashboardProceduresListThisMonthsInstalments()
        {
            var month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // The 27th, a day every month has.
            var due = month.AddDays(26);
            TestDb.LogIn();
            var dayBefore = AutoLogic.GetDashboardByDate().SingleOrDefault(d => d.PaymentDate == due);
            // A schedule starting a month before puts row 1 on the due date, totalling 1000 + 90 =
            // 1090, with status "003".
            var bill = MakeRequest(DateTime.Today, 3000, scheduleFrom: due.AddMonths(-1));
            // A schedule starting two months before puts row 2 on the due date, totalling 500 + 45
            // = 545, with status null.
            var other = MakeRequest(DateTime.Today, 1500, scheduleFrom: due.AddMonths(-2));
            // Nothing is added to the loan. The null row due on this date is marked paid, and row
            // 1 stays "004".
            AutoLogic.ChangeGraphicSchedule(other.BillHdrID, new BillContract { LoanAmount = 1500, DurationMonth = 3, PaymentFrequency = "M", RateDay = "1", IsBankCalculation = "N", IsAmountRound = "N" },
                Schedule(due.AddMonths(-2), 1500, "004", null, "003"), 0, due, false);

            var day = AutoLogic.GetDashboardByDate().Single(d => d.PaymentDate == due);
            // Both loans count for the day, owing 1090 + 545 together. Only the changed loan's 545
            // counts as paid.
            Assert.Equal((2, 1090m + 545m, 1, 545m), (day.LoanCount - (dayBefore?.LoanCount ?? 0), day.MustTotalAmount - (dayBefore?.MustTotalAmount ?? 0),
                day.PaidCount - (dayBefore?.PaidCount ?? 0), day.PaidAmount - (dayBefore?.PaidAmount ?? 0)));
            Assert.All(AutoLogic.GetDashboardByDate(), d => Assert.Equal(month, new DateTime(d.PaymentDate.Year, d.PaymentDate.Month, 1)));

            var rows = AutoLogic.GetDashboardLoanListByDate().Where(r => r.BillHdrID == bill.BillHdrID || r.BillHdrID == other.BillHdrID).ToList();
            Assert.Equal(2, rows.Count);
            // The test expects the first request's row first, showing the short borrower name,
            // Phone1 and the unpaid "003" status.
            Assert.Equal((due, bill.BillNo, bill.RegisterNo, "D. Bold", "99112233", 3000m, 1090m, "003"),
                (rows[0].PaymentDate, rows[0].BillNo, rows[0].RegisterNo, rows[0].BorrowerName, rows[0].Phone, rows[0].LoanAmount, rows[0].MustTotalAmount, rows[0].Status));
            // The paid instalment shows as "004" in the list.
            Assert.Equal((other.BillHdrID, "004"), (rows.Single(r => r.BillHdrID == other.BillHdrID).BillHdrID, rows.Single(r => r.BillHdrID == other.BillHdrID).Status));
        }

        [Fact]
        public void SeasonReportSumsTheQuartersLoansPerGoodsGroup()
        {
            var group = NewGoodsGroup("Boat " + LoanTests.Unique());
            MakeRequest(new DateTime(2033, 4, 2), 1000, goodsGroupId: group.GoodsGroupID);      // ends 2033-05-02: overdue on the report date
            MakeRequest(new DateTime(2033, 5, 20), 2000, goodsGroupId: group.GoodsGroupID);     // ends 2033-06-19
            MakeRequest(new DateTime(2033, 7, 1), 4000, goodsGroupId: group.GoodsGroupID);      // next season
            MakeRequest(new DateTime(2033, 3, 31), 8000, goodsGroupId: group.GoodsGroupID);     // season before

            // 2033-05-31 falls in the April to June quarter, which takes the April 2 and May 20
            // requests. That gives 2 loans, 1000 + 2000 = 3000 lent and 3000 balance with no
            // interest. Only the first is past its end date of May 2, so the overdue amount is
            // 1000.
            var row = Assert.Single(AutoLogic.GetReportSeasonLoanInfo(new DateTime(2033, 5, 31)), r => r.GoodsGroupID == group.GoodsGroupID);
            Assert.Equal((group.Name, 2, 3000m, 3000m, 0m, 1, 1000m), (row.GoodsGroupName, row.LoanCount, row.LoanAmount, row.BalanceAmount, row.InterestAmount, row.OverdueCount, row.OverdueAmount));
            // On a 2034 date, none of this group's 2033 loans fall in the quarter.
            Assert.DoesNotContain(AutoLogic.GetReportSeasonLoanInfo(new DateTime(2034, 1, 1)), r => r.GoodsGroupID == group.GoodsGroupID);
        }
    }
}
