/*
 * Static helpers for point-of-sale invoices over a LINQ to SQL data context. They save an invoice
 * with its detail lines, count and number the current user's invoices for today, list today's
 * unpaid invoices, and load one invoice with its item details. Each method creates its own
 * AxiomDataContext, and only SetInvoice writes. The date filters compare the year, month and day
 * of InvoiceDate with DateTime.Today, so the time of day is ignored.
 */
using Super.Account.Manager.Data.Pos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace Super.Account.Manager.BusinessLogic
{
    public class PosLogic
    {
        /// <summary>
        /// Saves by delete-and-reinsert, so an existing invoice comes back with a new key, not its
        /// old InvoiceId; the returned value is the key that the insert produced.
        /// </summary>
        public static long SetInvoice(Invoice invoice, List<InvoiceDtl> invoiceDtls)
        {
            using (var scope = new TransactionScope())
            {
                var db = new AxiomDataContext();
                // 1. 虛擬帳單在經由POS機送出時，需新增一筆帳單及對應帳單明細。
                // 2. 虛擬帳單尚未送出時，需先將原本的帳單及對應明細刪除，而後再重新新增一筆帳單及帳單明細。
                if (invoice.InvoiceId > 0) // 已經存在則先刪除再新增，算是更新
                {
                    // First throws if no row has this id; the scope is then disposed without
                    // Complete, so nothing is kept.
                    var toBeDelete = db.Invoices.First(o => o.InvoiceId == invoice.InvoiceId);
                    var toBeDeleteDtl = db.InvoiceDtls.Where(o => o.InvoiceID == invoice.InvoiceId);
                    db.InvoiceDtls.DeleteAllOnSubmit(toBeDeleteDtl);
                    db.Invoices.DeleteOnSubmit(toBeDelete);
                    db.SubmitChanges();
                    // Reset to zero so the header is inserted as a new row rather than matched to
                    // the deleted one.
                    invoice.InvoiceId = 0;
                }

                db.Invoices.InsertOnSubmit(invoice);
                db.SubmitChanges();  // 填入新的 InvoiceId
                foreach (var dtl in invoiceDtls)
                {
                    // Details can only take the header key after the submit above has filled it
                    // in, which is why the header is inserted and submitted first.
                    dtl.InvoiceID = invoice.InvoiceId;
                }

                db.InvoiceDtls.InsertAllOnSubmit(invoiceDtls);
                db.SubmitChanges();

                // Without Complete, disposing the scope rolls back all three submits, including
                // the deletes.
                scope.Complete();
                return invoice.InvoiceId;
            }
        }

        /// <summary>本日已經提交但未付款（Status = Normal）的帳單數（依 CreatedBy+Status）</summary>
        public static int GetInvoiceBillWaitCount()
        {
            var today = DateTime.Today;
            var userId = Common.StartupInfo.CurrentUser.UserID;  // 根據 userId 來區別其他角色帳號
            var db = new AxiomDataContext();
            return db.Invoices
                .Count(o =>
                    o.InvoiceDate.Year == today.Year &&
                    o.InvoiceDate.Month == today.Month &&
                    o.InvoiceDate.Day == today.Day &&
                    o.CreatedBy == userId &&
                    o.Status == InvoiceStatus.Normal
                 );
        }

        /// <summary>計算本日的帳單號碼（歸戶至當前使用者）</summary>
        public static int GetInvoiceBillNo()
        {
            var today = DateTime.Today;
            var userId = Common.StartupInfo.CurrentUser.UserID;  // 根據 userId 來區別其他角色帳號
            var db = new AxiomDataContext();
            var todayInvoices = db.Invoices.Where(o =>
                o.InvoiceDate.Year == today.Year &&
                o.InvoiceDate.Month == today.Month &&
                o.InvoiceDate.Day == today.Day &&
                o.CreatedBy == userId);

            var max = 0;
            // The Count check keeps Max off an empty set, where a non-nullable max would fail. For
            // example, today's bills 1, 2 and 5 give 6, and no bills today gives 1.
            if (todayInvoices != null && todayInvoices.Count() > 0)
            {
                max = todayInvoices.Max(o => o.BillNo);
            }
            max++;

            return max;
        }

        public static List<InvoiceWaitInfo> GetInvoiceWait()
        {
            var db = new AxiomDataContext();
            var today = DateTime.Today;

            // The inner join yields one row per detail line, and grouping by the header turns that
            // into DtlCount; an invoice with three lines gives 3. Invoices without detail rows
            // drop out, and unlike the counts above, no user filter is applied.
            var invoiceWait = db.Invoices
                .Join(db.InvoiceDtls, o => o.InvoiceId, o => o.InvoiceID, (o, o1) => new { A = o, B = o1 })
                .Where(o =>
                    o.A.InvoiceDate.Year == today.Year &&
                    o.A.InvoiceDate.Month == today.Month &&
                    o.A.InvoiceDate.Day == today.Day &&
                    o.A.Status == InvoiceStatus.Normal
                )
                .GroupBy(o => new { o.A.InvoiceId, o.A.InvoiceDate, o.A.TotalAmount }, o => o.A)
                .Select(o => new InvoiceWaitInfo
                {
                    InvoiceId = o.Key.InvoiceId,
                    InvoiceDate = o.Key.InvoiceDate,
                    TotalAmount = o.Key.TotalAmount,
                    DtlCount = o.Count()
                });

            return invoiceWait.ToList();
        }

        public static InvoiceWaitInfo GetInvoiceInfo(long invoiceId)
        {
            InvoiceWaitInfo result = new InvoiceWaitInfo();
            var db = new AxiomDataContext();

            // Throws if the id does not exist.
            result.Invoice = db.Invoices.First(o => o.InvoiceId == invoiceId);   // 使用者挑選該筆帳單
            // The inner join with Items leaves out detail lines whose ItemID has no matching item.
            result.BillDtls = db.InvoiceDtls     // 該筆帳單的明細
                .Join(db.Items, o => o.ItemID, o => o.ItemID, (o, o1) => new { A = o, B = o1 })
                .Where(o => o.A.InvoiceID == invoiceId)
                .Select(o => new BillDtlInfo
                {
                    BillId = o.A.InvoiceID,
                    Discount = o.A.DiscountAmount,
                    ItemCode = o.B.Code,
                    ItemId = o.A.ItemID,
                    ItemName = o.B.Name,
                    Price = o.A.Price,
                    Qty = o.A.Qty
                }).ToList();

            return result;
        }
    }
}
