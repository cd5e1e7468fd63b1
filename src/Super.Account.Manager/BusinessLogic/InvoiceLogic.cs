/*
 * Creates or updates the invoice map that groups an invoice header with its details; CashLogic and
 * InventoryLogic call it when saving new invoices.
 */
using System;
using System.Linq;
using Super.Account.Manager.Common;

namespace Super.Account.Manager.BusinessLogic
{
    public class InvoiceLogic
    {
        public static int SetInvoiceMap(string invType, DateTime invDate, decimal invoiceMapID = 0)
        {
            AxiomDataContext context = new AxiomDataContext();
            InvoiceMap invoiceMap = new InvoiceMap();

            var NowDate = DateTime.Now;

            // ID 0 inserts a new map with the given type and date; otherwise the existing map's
            // date and modifier change, but its type stays.
            if (invoiceMapID == 0)
            {
                invoiceMap.InvDate = invDate;
                invoiceMap.InvType = invType;
                invoiceMap.CreatedBy = StartupInfo.CurrentUser.UserID;
                invoiceMap.CreatedDate = NowDate;
                invoiceMap.ModifiedBy = StartupInfo.CurrentUser.UserID;
                invoiceMap.ModifiedDate = NowDate;

                context.InvoiceMaps.InsertOnSubmit(invoiceMap);
            }
            else
            {
                // First throws when no map has this ID.
                invoiceMap = context.InvoiceMaps.First(i => i.InvoiceMapID == invoiceMapID);
                if (invoiceMap != null)
                {
                    invoiceMap.InvDate = invDate;
                    invoiceMap.ModifiedBy = StartupInfo.CurrentUser.UserID;
                    invoiceMap.ModifiedDate = NowDate;
                }
            }

            context.SubmitChanges();

            // After SubmitChanges, a newly inserted map carries its generated ID.
            return invoiceMap.InvoiceMapID;
        }
    }
}
