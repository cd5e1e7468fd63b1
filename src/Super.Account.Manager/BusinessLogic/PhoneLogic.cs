/*
 * Reads and writes phone order data through a LINQ to SQL PhoneDataContext, and each method
 * creates its own context, so no state is shared between calls. The lookup methods return whole
 * tables. SetPhoneOrder saves an order header, then its lines and attached files, inside one
 * TransactionScope, and uses each line's Status to choose between insert, update and delete.
 * GetPhoneOrderInfo rebuilds the header, the lines and the first file of each line for editing.
 * DeletePhoneOrder removes an order's transactions, files, lines and header with raw SQL, children
 * first.
 */
using Super.Account.Manager.Data.Phone;
using Super.Account.Manager.Entity.Phone;
using Super.Account.Manager.Entity.Phone.DataEntity;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Transactions;
using Super.Account.Manager.Common;

namespace Super.Account.Manager.BusinessLogic
{
public class PhoneLogic
{
    #region - Get Data -

    /// <summary>
    /// Returns every order file, unfiltered and in no set order.
    /// </summary>
    public static List<PhoneOrderFile> GetPhoneOrderFiles()
    {
        var dcMain = new PhoneDataContext();
        return dcMain.PhoneOrderFiles.ToList();
    }

    public static List<Brand> GetBrands()
    {
        var data = new PhoneDataContext().Brands;
        // Sorted ascending by ViewOrder, so brands appear in the order that column sets.
        return data.OrderBy(p => p.ViewOrder).ToList();
    }

    public static List<Cargo> GetCargos()
    {
        var dcMain = new PhoneDataContext();
        return dcMain.Cargos.ToList();
    }

    public static List<Entity.Phone.Currency> GetCurrencies()
    {
        var data = new PhoneDataContext().Currencies;
        // Sorted ascending by ImageIndex.
        return data.OrderBy(p => p.ImageIndex).ToList();
    }

    public static List<Mark> GetMarks()
    {
        var dcMain = new PhoneDataContext();
        return dcMain.Marks.ToList();
    }

    public static List<Supplier> GetSuppliers()
    {
        var dcMain = new PhoneDataContext();
        return dcMain.Suppliers.ToList();
    }
    #endregion

    /// <summary>
    /// The header is submitted before any line so the lines can copy order.OrderID. Nothing is kept
    /// unless trn.Complete is reached, so an exception at any step rolls back the header, lines and
    /// files together. isAutoNumber is only consulted when the order is new.
    /// </summary>
    public static void SetPhoneOrder(PhoneOrder order, List<PhoneOrderList> orderList, bool isAutoNumber)
    {
        using (var trn = new TransactionScope())
        {
            // One timestamp is shared by the header, lines and files, so every row written in this
            // save carries the same Created or Modified time.
            var date = DateTime.Now;
            var dcMain = new PhoneDataContext();

            // OrderID 0 marks an order not yet stored. It gets creator and modifier fields and
            // starts with status CSha.
            if (order.OrderID == 0)
            {
                order.CreatedBy=StartupInfo.CurrentUser.UserID;
                order.CreatedDate = date;
                order.ModifiedBy = StartupInfo.CurrentUser.UserID;
                order.ModifiedDate = date;
                order.Status = AppConstants.AppConstans.CSha;
                dcMain.PhoneOrders.InsertOnSubmit(order);

                //در صورت صحیح بودن شماره فاکتور شماره جدید ثبت می شود
                if (isAutoNumber)
                {
                    SystemLogic.SetInvoiceNumberLoan("PhoneOrder");
                }
            }
            else
            {
                order.ModifiedBy = StartupInfo.CurrentUser.UserID;
                order.ModifiedDate = date;
                // Attach followed by Refresh with KeepCurrentValues loads the stored values as
                // originals but keeps the caller's values, so SubmitChanges writes the changes as
                // an update of this detached object.
                dcMain.PhoneOrders.Attach(order);
                dcMain.Refresh(RefreshMode.KeepCurrentValues, order);
            }
            // After this submit, order.OrderID holds the stored value that the lines below copy.
            dcMain.SubmitChanges();

            if (orderList.Count > 0)
            {
                foreach (var phoneOrderList in orderList)
                {
                    phoneOrderList.ModifiedBy=StartupInfo.CurrentUser.UserID;
                    phoneOrderList.ModifiedDate = date;

                    // Status picks the action: CSha inserts the line, CEdited copies fields onto
                    // the stored row, and CLoaded deletes the stored row. A line with any other
                    // status gets its modifier fields set but is never added to the context, so it
                    // is not saved.
                    switch (phoneOrderList.Status)
                    {
                        case AppConstants.AppConstans.CSha:
                            phoneOrderList.OrderID = order.OrderID;
                            phoneOrderList.CreatedBy = StartupInfo.CurrentUser.UserID;
                            phoneOrderList.CreatedDate = date;
                            dcMain.PhoneOrderLists.InsertOnSubmit(phoneOrderList);
                            // Submitting each new line at once fills its OrderListID before the
                            // file row copies it.
                            dcMain.SubmitChanges();

                            //در صورت صحیح بودن فایل فایل نیز ثبت می شود
                            if (phoneOrderList.File != null && phoneOrderList.File.Status == AppConstants.AppConstans.CSha)
                            {
                                phoneOrderList.File.OrderID = order.OrderID;
                                phoneOrderList.File.OrderListID = phoneOrderList.OrderListID;
                                phoneOrderList.File.CreatedBy = StartupInfo.CurrentUser.UserID;
                                phoneOrderList.File.CreatedDate = date;
                                dcMain.PhoneOrderFiles.InsertOnSubmit(phoneOrderList.File);
                            }
                            break;

                        case AppConstants.AppConstans.CEdited:
                            // First throws InvalidOperationException when the row no longer
                            // exists, and that aborts and rolls back the whole save.
                            var oldOrderList = dcMain.PhoneOrderLists.First(x => x.OrderListID == phoneOrderList.OrderListID);
                            oldOrderList.SupplierID = phoneOrderList.SupplierID;
                            oldOrderList.Amount = phoneOrderList.Amount;
                            oldOrderList.AmountFcy = phoneOrderList.AmountFcy;
                            // These ModifiedBy and ModifiedDate values are the ones set at the top
                            // of this loop iteration.
                            oldOrderList.ModifiedBy = phoneOrderList.ModifiedBy;
                            oldOrderList.ModifiedDate = phoneOrderList.ModifiedDate;
                            oldOrderList.Qty = phoneOrderList.Qty;

                            // Only the first stored file of the line is examined. Any further file
                            // rows for it are left as they are.
                            var oldFile = dcMain.PhoneOrderFiles.Where(x => x.OrderListID == oldOrderList.OrderListID).ToList();
                            PhoneOrderFile file = null;
                            if (oldFile != null && oldFile.Count > 0)
                            {
                                file = oldFile[0];
                            }

                            if (file != null)
                            {
                                // The stored file is deleted when the line no longer carries a
                                // file, or when it carries a new CSha file that replaces it. For
                                // example, an edited line whose File has status CEdited keeps its
                                // stored file unchanged.
                                if (phoneOrderList.File == null || phoneOrderList.File.Status == AppConstants.AppConstans.CSha)
                                {
                                    dcMain.PhoneOrderFiles.DeleteOnSubmit(file);
                                }
                            }

                            if (phoneOrderList.File != null && phoneOrderList.File.Status == AppConstants.AppConstans.CSha)
                            {
                                phoneOrderList.File.OrderID = order.OrderID;
                                phoneOrderList.File.OrderListID = oldOrderList.OrderListID;
                                phoneOrderList.File.CreatedBy = StartupInfo.CurrentUser.UserID;
                                phoneOrderList.File.CreatedDate = date;
                                dcMain.PhoneOrderFiles.InsertOnSubmit(phoneOrderList.File);
                            }
                            break;

                        case AppConstants.AppConstans.CLoaded:
                            dcMain.PhoneOrderLists.DeleteOnSubmit(dcMain.PhoneOrderLists.First(x => x.OrderListID == phoneOrderList.OrderListID));
                            break;
                    }
                }
                // A single submit flushes everything the loop queued: field edits, file inserts
                // and deletes, and line deletes.
                dcMain.SubmitChanges();
            }

            trn.Complete();
        }
    }

    /// <summary>
    /// Returns orders whose status is not CLoaded, oldest OrderDate first.
    /// </summary>
    public static List<TatanAvaltInfo> GetPhoneOrderList()
    {
        return (from i in new PhoneDataContext().PhoneOrders
                where i.Status != AppConstants.AppConstans.CLoaded
                orderby i.OrderDate
                select new TatanAvaltInfo
                    {
                        OrderID = i.OrderID,
                        OrderNo = i.OrderNo,
                        OrderDate = i.OrderDate,
                        CargoBeginDate = i.CargoBeginDate,
                        CargoEndDate = i.CargoEndDate,
                        Status = i.Status,
                        PaymentPercent = i.TotalCost == 0 ? 0 : (int)(i.PaidAmount * 100 / i.TotalCost)
                    }
            ).ToList();
    }

    /// <summary>
    /// First throws when orderID does not exist. A line that has a file gets File and FileName from
    /// the first matching file. A line without one gets a fixed placeholder text as FileName.
    /// OrderList stays an empty list when the order has no lines.
    /// </summary>
    public static PhoneOrderInfo GetPhoneOrderInfo(int orderID)
    {
        var dcMain = new PhoneDataContext();
        var result = new PhoneOrderInfo();
        result.Order = dcMain.PhoneOrders.First(x => x.OrderID == orderID);
        result.OrderList = new List<PhoneOrderList>();
        var phoneOrderLists = dcMain
            .PhoneOrderLists.Where(x => x.OrderID == orderID).ToList();
        if (phoneOrderLists.Count > 0)
        {
            foreach (var oList in phoneOrderLists)
            {
                var file =
                    dcMain.PhoneOrderFiles.Where(
                        x => x.OrderID == orderID && x.OrderListID == oList.OrderListID).ToList();
                if (file.Count > 0)
                {
                    oList.File = file[0];
                    oList.FileName = file[0].FileName;
                }
                else
                    oList.FileName = "فاقد تصویر";
            }
            result.OrderList = phoneOrderLists;
        }
        return result;
    }

    /// <summary>
    /// Rows are deleted child first: order transactions whose RefNo is this order and whose type
    /// code is POR, then files, lines, and the header last. The {0} placeholders are sent as
    /// parameters by ExecuteCommand. The TransactionScope makes all four deletes commit or fail
    /// together.
    /// </summary>
    public static void DeletePhoneOrder(int orderID)
    {
        using (var trn = new TransactionScope())
        {
            var dcMain = new PhoneDataContext();
            var sqlCommand = "" +
                             "DELETE FROM [dbo].[tblPhoneOrderTransaction] WHERE [RefNo]={0}" +
                             " AND [TransactionTypeID]=(SELECT [TransactionTypeID] FROM [dbo].[tblPhoneTransactionType] WHERE [Code]='POR')";
            dcMain.ExecuteCommand(sqlCommand, orderID);

            sqlCommand = "" +
                         "DELETE FROM [dbo].[tblPhoneOrderFile] WHERE [OrderID]={0}";
            dcMain.ExecuteCommand(sqlCommand, orderID);

            sqlCommand = "" +
                         "DELETE FROM [dbo].[tblPhoneOrderList] WHERE [OrderID]={0}";
            dcMain.ExecuteCommand(sqlCommand, orderID);

            sqlCommand = "" +
                         "DELETE FROM [dbo].[tblPhoneOrder] WHERE [OrderID]={0}";
            dcMain.ExecuteCommand(sqlCommand, orderID);

            dcMain.SubmitChanges();
            trn.Complete();
        }
    }

    /// <summary>
    /// Each item is joined to its Mark and then to that mark's Brand. Because both joins are inner
    /// joins, an item whose mark or brand row is missing is left out of the result.
    /// </summary>
    public static List<PhoneOrderItemInfo> GetPhoneOrderItems(int orderID)
    {
        var dcMain = new PhoneDataContext();
        return (from item in
                    (from i in dcMain.PhoneOrderItems
                     where i.OrderID == orderID
                     select i)
                join m in dcMain.Marks on item.MarkID equals m.MarkID
                select
                    new PhoneOrderItemInfo
                        {
                            OrderItem = item,
                            MarkName = m == null ? "" : m.Name,
                            BrandID = m == null ? 0 : m.BrandID
                        }
                into info
                join b in dcMain.Brands on info.BrandID equals b.BrandID
                select
                    new PhoneOrderItemInfo
                        {
                            OrderItem = info.OrderItem,
                            MarkName = info.MarkName,
                            BrandID = b == null ? 0 : b.BrandID,
                            BrandName = b == null ? "" : b.Name
                        }).ToList();
    }
}
}
