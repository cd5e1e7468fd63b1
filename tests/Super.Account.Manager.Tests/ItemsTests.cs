/*
 * Checks the item-master operations of InfoLogic and SystemLogic against a live database: item
 * groups, items with their group and unit of measure, and the car reference data (manufacturers,
 * models and colours). Each test logs in first, makes codes unique with LoanTests.Unique so rows
 * from earlier runs do not collide, then writes through the setter and reads back through the
 * matching getter or a fresh AxiomDataContext. For InfoLogic's list setters, every entry's Status
 * decides whether it is inserted, updated or deleted, so one call can mix actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.BusinessLogic;
using Super.Account.Manager.Entity.Loan;
using Super.Account.Manager.Entity.Loan.Auto;
using Super.Data;
using Xunit;

namespace Super.Account.Manager.Tests
{
    /// <summary>
    /// Tests only; shares no state between facts except the database and the unique-number counter
    /// in LoanTests.
    /// </summary>
    public class ItemsTests
    {

        [Fact]
        public void ItemGroupsAreAddedUpdatedAndDeleted()
        {
            var user = TestDb.LogIn();
            // a is evaluated first, so it gets the smaller unique number as well as the earlier
            // letter.
            string a = "A" + LoanTests.Unique(), b = "B" + LoanTests.Unique();
            // B is listed before A on purpose, so the order check below cannot pass just by
            // echoing insertion order.
            InfoLogic.SetItemGroups(new List<ItemGroup> { new ItemGroup { Status = EntityStatus.New, Code = b, Name = "Group B" }, new ItemGroup { Status = EntityStatus.New, Code = a, Name = "Group A" } });

            var groups = InfoLogic.GetItemGroups();
            Assert.True(groups.FindIndex(g => g.Code == a) < groups.FindIndex(g => g.Code == b));
            var groupA = groups.Single(g => g.Code == a);
            // A new group is expected to come back with an empty SortedOrder and CreatedBy set to
            // the user TestDb.LogIn returned.
            Assert.Equal(("Group A", "", user.UserID), (groupA.Name, groupA.SortedOrder, groupA.CreatedBy));

            var groupB = groups.Single(g => g.Code == b);
            // An update must carry the full row (code and name), while a delete needs only the ID.
            InfoLogic.SetItemGroups(new List<ItemGroup>
            {
                new ItemGroup { Status = EntityStatus.Updated, ItemGroupID = groupA.ItemGroupID, Code = a, Name = "Renamed" },
                new ItemGroup { Status = EntityStatus.Deleted, ItemGroupID = groupB.ItemGroupID },
            });
            groups = InfoLogic.GetItemGroups();
            Assert.Equal("Renamed", groups.Single(g => g.Code == a).Name);
            Assert.DoesNotContain(groups, g => g.Code == b);
        }

        [Fact]
        public void ItemsAreListedWithGroupAndMeasureAndAreUpdatedAndDeleted()
        {
            var user = TestDb.LogIn();
            string code = "I" + LoanTests.Unique();
            // The group is created first because the item below needs its ItemGroupID.
            InfoLogic.SetItemGroups(new List<ItemGroup> { new ItemGroup { Status = EntityStatus.New, Code = code, Name = "Phones " + code } });
            var group = InfoLogic.GetItemGroups().Single(g => g.Code == code);
            var db = new AxiomDataContext();
            // The measure is inserted straight through the data context; SubmitChanges fills
            // measure.MeasureID, which the item then refers to.
            var measure = new Measure { Name = "Box " + code };
            db.Measures.InsertOnSubmit(measure);
            db.SubmitChanges();
            Assert.Contains(InfoLogic.GetMeasures(), m => m.MeasureID == measure.MeasureID && m.Name == measure.Name);

            InfoLogic.SetItems(new List<Item> { new Item { Status = EntityStatus.New, Code = code, Name = "Phone", ItemGroupID = group.ItemGroupID, MeasureID = measure.MeasureID, Cost = 10, Price = 12, SalePrice = 15, BarCode = "123" } });
            // GetItems wraps each Item together with the names of its group and measure.
            var listed = InfoLogic.GetItems().Single(i => i.Item.Code == code);
            Assert.Equal(("Phone", "Phones " + code, "Box " + code, 15m, user.UserID), (listed.Item.Name, listed.ItemGroupName, listed.ItemMeasureName, listed.Item.SalePrice, listed.Item.CreatedBy));
            // The "Partial" list is flatter and carries Price (12), whereas the check above reads
            // SalePrice (15).
            var partial = SystemLogic.GetItems("Partial").Single(i => i.ItemCode == code);
            Assert.Equal(("Phone", "Box " + code, "Phones " + code, 12m), (partial.ItemName, partial.MeasureName, partial.GroupName, partial.Price));
            Assert.Contains(SystemLogic.GetItemGroup(), g => g.Code == code);

            InfoLogic.SetItems(new List<Item> { new Item { Status = EntityStatus.Updated, ItemID = listed.Item.ItemID, Code = code, Name = "Phone X", ItemGroupID = group.ItemGroupID, MeasureID = measure.MeasureID, Cost = 11, Price = 13, SalePrice = 16, BarCode = "456", ClassificationCode = "8517" } });
            // A fresh context reads the stored row rather than an entity the earlier context may
            // still hold.
            var updated = new AxiomDataContext().Items.Single(i => i.ItemID == listed.Item.ItemID);
            Assert.Equal(("Phone X", 11m, 16m, "456", "8517"), (updated.Name, updated.Cost, updated.SalePrice, updated.BarCode, updated.ClassificationCode));

            // Deleting needs only the status and the ID.
            InfoLogic.SetItems(new List<Item> { new Item { Status = EntityStatus.Deleted, ItemID = listed.Item.ItemID } });
            Assert.DoesNotContain(InfoLogic.GetItems(), i => i.Item.Code == code);
        }

        [Fact]
        public void CarMasterDataIsAddedAndUpdated()
        {
            var user = TestDb.LogIn();
            string id = LoanTests.Unique();
            // The flag is true when inserting and false when updating the row with the same Id, so
            // the second call renames it.
            InfoLogic.SetManufacturer(new Manufacturer { Id = id, Name = "Toyota" }, true);
            InfoLogic.SetManufacturer(new Manufacturer { Id = id, Name = "Lexus" }, false);
            InfoLogic.SetAutoMark(new AutoMark { Id = id, ManufacturerId = id, Name = "Prius", AutoType = 1 }, true);
            InfoLogic.SetAutoMark(new AutoMark { Id = id, ManufacturerId = id, Name = "RX", DefaultFuel = "Hybrid", DefaultControl = "Left", DefaultHrop = "Auto", AutoType = 2 }, false);
            var red = new AutoColor { Name = "Red " + id };
            var blue = new AutoColor { Name = "Blue " + id };
            // Inserting a colour writes its new Id back into the object, which the update below
            // relies on via red.Id.
            InfoLogic.SetAutoColor(red, true);
            InfoLogic.SetAutoColor(blue, true);
            InfoLogic.SetAutoColor(new AutoColor { Id = red.Id, Name = "Dark red " + id }, false);

            var db = new AxiomDataContext();
            Assert.Equal("Lexus", db.Manufacturer.Single(m => m.Id == id).Name);
            var mark = db.AutoMark.Single(m => m.Id == id);
            Assert.Equal(("RX", "Hybrid", "Left", "Auto", 2), (mark.Name, mark.DefaultFuel, mark.DefaultControl, mark.DefaultHrop, mark.AutoType));
            // The unique suffix keeps only this run's colours; ordering by Id puts red (inserted
            // first) ahead of blue.
            var colors = db.AutoColors.Where(c => c.Name.EndsWith(" " + id)).OrderBy(c => c.Id).ToList();
            Assert.Equal(new[] { "Dark red " + id, "Blue " + id }, colors.Select(c => c.Name));
            // A new colour is expected to get ViewOrder 100 and the logged-in user as creator.
            Assert.Equal((100, user.UserID), (colors[0].ViewOrder, colors[0].CreatedBy));
        }
    }
}
