/*
 * Reads and writes reference data (item groups, measures, items, manufacturers, auto marks and
 * auto colors) through a new AxiomDataContext created in each call. The read methods return lists
 * that are already ordered and fully loaded, and GetItems adds the group and measure names to each
 * item. Each write method runs inside a TransactionScope: it queues inserts, updates or deletes on
 * its context, calls SubmitChanges, and only then calls scope.Complete. The batch writers choose
 * an action from each entity's Status, while the single-entity writers take an isAdded flag. Audit
 * fields, where set, come from StartupInfo.CurrentUser and the local clock.
 */
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

using Super.Account.Manager.Common;

namespace Super.Account.Manager.BusinessLogic
{
    public class InfoLogic
    {
        public static List<ItemGroup> GetItemGroups()
        {
            // ToList runs the query here, so callers get loaded objects sorted by Code rather than
            // a deferred query.
            return new AxiomDataContext().ItemGroups.OrderBy(f => f.Code).ToList();
        }

        public static List<Measure> GetMeasures()
        {
            return new AxiomDataContext().Measures.OrderBy(f => f.Name).ToList();
        }

        public static List<Super.Account.Manager.Data.System.ItemListData> GetItems()
        {
            var context = new AxiomDataContext();

            // Both joins are inner joins, so an item whose ItemGroupID or MeasureID has no
            // matching row is left out. The second projection builds a new object, so it copies
            // ItemGroupName forward from the first. Results are sorted by group ID, not group
            // name, and then by item name.
            return context.Items.Join(context.ItemGroups,
                                      a => a.ItemGroupID,
                                      b => b.ItemGroupID,
                                      (a, b) => new Super.Account.Manager.Data.System.ItemListData
                                                {
                                                    Item = a,
                                                    ItemGroupName = b.Name,
                                                })
                                .Join(context.Measures,
                                      a => a.Item.MeasureID,
                                      b => b.MeasureID,
                                      (a, b) => new Super.Account.Manager.Data.System.ItemListData
                                                {
                                                    Item = a.Item,
                                                    ItemMeasureName = b.Name,
                                                    ItemGroupName = a.ItemGroupName,
                                                })
                                .OrderBy(f => f.Item.ItemGroupID)
                                .ThenBy(f => f.Item.Name)
                                .ToList();
        }

        /// <summary>
        /// Saves a whole batch in one transaction. An entity whose Status is not New, Updated or
        /// Deleted is skipped.
        /// </summary>
        public static void SetItemGroups(List<ItemGroup> itemGroups)
        {
            using (var scope = new TransactionScope())
            {
                var context   = new AxiomDataContext();
                // The user ID and timestamp are read once, so every row touched in the batch gets
                // identical audit values.
                var userID    = StartupInfo.CurrentUser.UserID;
                var timeStamp = System.DateTime.Now;

                foreach (var itemGroup in itemGroups)
                {
                    switch (itemGroup.Status)
                    {
                        case Super.Data.EntityStatus.New:
                            itemGroup.CreatedBy     = userID;
                            itemGroup.CreatedDate   = timeStamp;
                            itemGroup.ModifiedBy    = userID;
                            itemGroup.ModifiedDate  = timeStamp;

                            // New groups always start with an empty SortedOrder, whatever the
                            // caller set.
                            itemGroup.SortedOrder   = string.Empty;
                            context.ItemGroups.InsertOnSubmit(itemGroup);
                            break;
                        case Super.Data.EntityStatus.Updated:
                            // Looks up the stored row by ID and copies only Code, Name and the
                            // modified-audit fields. If no row matches, the update is dropped
                            // without an error.
                            var dbItemGroup     = context.ItemGroups.FirstOrDefault(e => e.ItemGroupID == itemGroup.ItemGroupID);
                            if (dbItemGroup != null)
                            {
                                dbItemGroup.Code        = itemGroup.Code;
                                dbItemGroup.Name        = itemGroup.Name;
                                dbItemGroup.ModifiedBy  = userID;
                                dbItemGroup.ModifiedDate = timeStamp;
                            }
                            break;
                        case Super.Data.EntityStatus.Deleted:
                            // First throws when no row matches. The exception leaves the using
                            // block before Complete, so the transaction rolls back and nothing in
                            // the batch is saved.
                            var dbItemGroupDel  = context.ItemGroups.First(e => e.ItemGroupID == itemGroup.ItemGroupID);
                            context.ItemGroups.DeleteOnSubmit(dbItemGroupDel);
                            break;
                    }
                }
                // Sends every queued insert, update and delete at once. It must run before
                // Complete, or the queued work would never reach the database inside this
                // transaction.
                context.SubmitChanges();

                // If this line is not reached, disposing the scope rolls back everything submitted
                // above.
                scope.Complete();
            }
        }

        /// <summary>
        /// Uses the same Status dispatch, audit stamping and all-or-nothing transaction as
        /// SetItemGroups, applied to items.
        /// </summary>
        public static void SetItems(List<Item> items)
        {
            using (var scope = new TransactionScope())
            {
                var context   = new AxiomDataContext();
                var userID    = StartupInfo.CurrentUser.UserID;
                var timeStamp = System.DateTime.Now;
                foreach (var item in items)
                {
                    switch (item.Status)
                    {
                        case Super.Data.EntityStatus.New:
                            item.CreatedBy      = userID;
                            item.CreatedDate    = timeStamp;
                            item.ModifiedBy     = userID;
                            item.ModifiedDate   = timeStamp;

                            context.Items.InsertOnSubmit(item);
                            break;
                        case Super.Data.EntityStatus.Updated:
                            // Copies every editable column. The ItemID assignment writes back the
                            // value the row was just found by.
                            var dbItem     = context.Items.FirstOrDefault(e => e.ItemID == item.ItemID);
                            if (dbItem != null)
                            {
                                dbItem.BarCode              = item.BarCode;
                                dbItem.ClassificationCode   = item.ClassificationCode;
                                dbItem.Code                 = item.Code;
                                dbItem.Cost                 = item.Cost;
                                dbItem.ItemGroupID          = item.ItemGroupID;
                                dbItem.ItemID               = item.ItemID;
                                dbItem.MeasureID            = item.MeasureID;
                                dbItem.Name                 = item.Name;
                                dbItem.Price                = item.Price;
                                dbItem.SalePrice            = item.SalePrice;
                                dbItem.ModifiedBy           = userID;
                                dbItem.ModifiedDate         = timeStamp;
                            }
                            break;
                        case Super.Data.EntityStatus.Deleted:
                            // As with groups, a missing row makes First throw, which aborts the
                            // whole batch.
                            var dbItemDel  = context.Items.First(e => e.ItemID == item.ItemID);
                            context.Items.DeleteOnSubmit(dbItemDel);
                            break;
                    }
                }
                context.SubmitChanges();

                scope.Complete();
            }
        }

        /// <summary>
        /// When isAdded is true, the entity is inserted exactly as passed, with no audit fields
        /// set. Otherwise only Name is copied onto the stored row, and a missing row is ignored.
        /// </summary>
        public static void SetManufacturer(Super.Account.Manager.Entity.Loan.Manufacturer manufacturer, bool isAdded)
        {
            using (var scope = new TransactionScope())
            {
                var context   = new AxiomDataContext();
                if (isAdded)  context.Manufacturer.InsertOnSubmit(manufacturer);
                else
                {
                    var dbManufacturer = context.Manufacturer.FirstOrDefault(e => e.Id == manufacturer.Id);
                    if (dbManufacturer != null) dbManufacturer.Name = manufacturer.Name;
                }
                context.SubmitChanges();

                scope.Complete();
            }
        }

        /// <summary>
        /// When isAdded is true, the mark is inserted as passed. Otherwise the stored row receives
        /// the name, the three default settings, AutoType and ManufacturerId, and a missing row is
        /// ignored.
        /// </summary>
        public static void SetAutoMark(Super.Account.Manager.Entity.Loan.AutoMark autoMark, bool isAdded)
        {
            using (var scope = new TransactionScope())
            {
                var context = new AxiomDataContext();

                if (isAdded) context.AutoMark.InsertOnSubmit(autoMark);
                else
                {
                    var auto = context.AutoMark.FirstOrDefault(e => e.Id == autoMark.Id);
                    if (auto != null)
                    {
                        auto.Name           = autoMark.Name;
                        auto.DefaultControl = autoMark.DefaultControl;
                        auto.DefaultFuel    = autoMark.DefaultFuel;
                        auto.DefaultHrop    = autoMark.DefaultHrop;
                        auto.AutoType       = autoMark.AutoType;
                        auto.ManufacturerId = autoMark.ManufacturerId;
                    }
                }
                context.SubmitChanges();

                scope.Complete();
            }
        }

        public static void SetAutoColor(Super.Account.Manager.Entity.Loan.Auto.AutoColor color, bool isAdded)
        {
            using (var scope = new TransactionScope())
            {
                var context = new AxiomDataContext();

                if (isAdded)
                {
                    // The new ID is the current maximum plus one. The cast to int? makes Max
                    // return null on an empty table, which gives 0 + 1 = 1. With stored IDs 3 and
                    // 7, the new ID is 8.
                    color.Id = (context.AutoColors.Max(e => (int?)e.Id) ?? 0) + 1;
                    // New colors get ViewOrder 100. CreatedDate and ModifiedDate each read the
                    // clock separately, so the two values can differ slightly.
                    color.ViewOrder = 100;
                    color.CreatedBy = StartupInfo.CurrentUser.UserID;
                    color.CreatedDate = System.DateTime.Now;
                    color.ModifiedBy = StartupInfo.CurrentUser.UserID;
                    color.ModifiedDate = System.DateTime.Now;

                    context.AutoColors.InsertOnSubmit(color);
                }
                else
                {
                    // In update mode only Name is copied, and if no row has this ID nothing
                    // changes.
                    var dbColor = context.AutoColors.FirstOrDefault(e => e.Id == color.Id);
                    if (dbColor != null)
                    {
                        dbColor.Name = color.Name;
                    }
                }
                context.SubmitChanges();

                scope.Complete();
            }
        }
    }
}
