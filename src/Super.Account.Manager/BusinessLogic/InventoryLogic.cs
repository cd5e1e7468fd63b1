/*
 * Saves a new inventory purchase: a header, its detail rows and one balance row per detail, all
 * tied to a newly created invoice map. For a cash invoice type it then books a matching cash
 * expense through CashLogic.SetCashInvoice, passing the same map ID so both records share one map.
 * Unlike SetCashInvoice, this method opens no TransactionScope.
 */
using System.Collections.Generic;
using Super.Account.Manager.Common;

namespace Super.Account.Manager.BusinessLogic
{
    public class InventoryLogic
    {
        /// <summary>
        /// Only a header with InvoiceID 0 is saved; any other ID returns without changes. An empty
        /// list still saves the header and, for cash, the expense.
        /// </summary>
        public static void SetInventoryPurchase(InventoryHdr hdr, List<InventoryDtl> list)
        {
            AxiomDataContext context = new AxiomDataContext();

            var NowDate = System.DateTime.Now;

            if (hdr.InvoiceID == 0)
            {
                // The map is created and saved by InvoiceLogic in its own context before this
                // header exists.
                int invoiceMapID = InvoiceLogic.SetInvoiceMap(hdr.InvType, hdr.BillDate);
                SystemLogic.InvoiceNumberIncrement(hdr.BillDate);

                hdr.InvoiceMapID = invoiceMapID;
                hdr.CreatedBy = StartupInfo.CurrentUser.UserID;
                hdr.CreatedDate = NowDate;
                hdr.ModifiedBy = StartupInfo.CurrentUser.UserID;
                hdr.ModifiedDate = NowDate;
                context.InventoryHdrs.InsertOnSubmit(hdr);

                // Saving the header first fills in its InvoiceID, which each detail row needs.
                context.SubmitChanges();

                List<InventoryBalance> invBalanceList = new List<InventoryBalance>();

                foreach (var row in list)
                {
                    row.InvoiceID = hdr.InvoiceID;
                    row.CreatedBy = StartupInfo.CurrentUser.UserID;
                    row.CreatedDate = NowDate;
                    row.ModifiedBy = StartupInfo.CurrentUser.UserID;
                    row.ModifiedDate = NowDate;
                    row.InvoiceMapID = invoiceMapID;
                    // Cost is set to UnitPrice rather than UnitPriceNonVat, and the balance row
                    // copies it.
                    row.Cost = row.UnitPrice;

                    InventoryBalance invBalance = new InventoryBalance();
                    invBalance.InvoiceMapID = invoiceMapID;
                    invBalance.Cost = row.Cost;
                    invBalance.InvDate = hdr.BillDate;
                    invBalance.ItemID = row.ItemID;
                    invBalance.KeeperID = row.KeeperID;
                    // The balance is booked against the header's credit account, not the debit
                    // account.
                    invBalance.AccountID = hdr.CreditAccountID;
                    invBalance.Qty = row.Qty;
                    invBalance.TotalAmount = row.TotalAmount;
                    invBalance.TotalAmountNonVat = row.TotalAmountNonVat;
                    invBalance.UnitPrice = row.UnitPrice;
                    invBalance.UnitPriceNonVat = row.UnitPriceNonVat;
                    invBalance.CreatedBy = StartupInfo.CurrentUser.UserID;
                    invBalance.CreatedDate = NowDate;
                    invBalance.ModifiedBy = StartupInfo.CurrentUser.UserID;
                    invBalance.ModifiedDate = NowDate;

                    invBalanceList.Add(invBalance);
                }

                context.InventoryDtls.InsertAllOnSubmit(list);
                context.InventoryBalances.InsertAllOnSubmit(invBalanceList);

                context.SubmitChanges();

                // The expense header gets BillNo AutoInvoiceNumber, so SetCashInvoice draws a new
                // number and advances the counter a second time.
                if (Constants.AccInvoiceType.Cash.Equals(hdr.InvType))
                {
                    CashInvoiceHeader cashInvoiceHdr = new CashInvoiceHeader();
                    cashInvoiceHdr.Amount = hdr.Amount;
                    cashInvoiceHdr.AmountNonVat = hdr.AmountNonVat;
                    cashInvoiceHdr.BillDate = hdr.BillDate;
                    cashInvoiceHdr.BillNo = Constants.AutoInvoiceNumber;
                    cashInvoiceHdr.CreditAccountID = hdr.CreditAccountID;
                    cashInvoiceHdr.CustomerID = hdr.CustomerID;
                    cashInvoiceHdr.InvType = Constants.AccInvoiceType.CashExpense;
                    cashInvoiceHdr.IsVat = hdr.IsVat;
                    cashInvoiceHdr.NoatIndicatorID = hdr.NoatIndicatorID;
                    cashInvoiceHdr.Note = hdr.Note;

                    CashInvoiceDetail cashInvoiceDtl = new CashInvoiceDetail();
                    cashInvoiceDtl.Amount = cashInvoiceHdr.Amount;
                    cashInvoiceDtl.AmountNonVat = cashInvoiceHdr.AmountNonVat;
                    // A missing currency becomes ID 0 and a missing rate becomes 1.
                    cashInvoiceDtl.CurrencyID = hdr.CurrencyID.HasValue ? hdr.CurrencyID.Value : 0;
                    cashInvoiceDtl.CurrencyRate = hdr.CurrencyRate.HasValue ? hdr.CurrencyRate.Value : 1;
                    cashInvoiceDtl.DebitAccountID = hdr.DebitAccountID;

                    CashLogic.SetCashInvoice(cashInvoiceHdr, new List<CashInvoiceDetail>() { cashInvoiceDtl }, invoiceMapID);
                }
            }
        }
    }
}
