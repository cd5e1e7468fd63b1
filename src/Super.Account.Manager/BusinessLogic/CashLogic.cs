/*
 * Reads cash and bank accounts, currency rates and indicator lists, and saves new cash invoices,
 * with each method opening its own AxiomDataContext. SetCashInvoice writes a header and its detail
 * rows inside one TransactionScope. It takes the bill number from SystemLogic and the map from
 * InvoiceLogic unless the caller passes a map ID, as InventoryLogic does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Super.Account.Manager.Common;
using Super.Account.Manager.Data;

namespace Super.Account.Manager.BusinessLogic
{
    public class CashLogic
    {
        public static List<AccountInfo> GetCashAccounts(string invType)
        {
            AxiomDataContext context = new AxiomDataContext();
            // Default filter, kept for any invType not matched below, allows cash or bank
            // accounts. Being a Func rather than an expression, Where runs in memory over the
            // whole Accounts table, and the following join runs in memory too.
            Func<Account, bool> exp = l => l.Type.Contains(Constants.AccAccountType.Cash) || l.Type.Contains(Constants.AccAccountType.Bank);
            switch (invType)
            {
                case Constants.AccAccountType.Bank:
                    exp = l => l.Type.Contains(Constants.AccAccountType.Bank);
                    break;

                case Constants.AccAccountType.Cash:
                    exp = l => l.Type.Contains(Constants.AccAccountType.Cash);
                    break;

                // Cash and bill invoice types both list bank accounts only, the same set as the
                // Bank account type.
                case Constants.AccInvoiceType.Cash:
                case Constants.AccInvoiceType.Bill:
                    exp = l => l.Type.Contains(Constants.AccAccountType.Bank);
                    break;
            }

            // Inner join, so an account with no matching group is dropped; a 'Y' flag becomes true
            // and any other value false.
            return context.Accounts.Where(exp)
                .Join(context.AccountGroups, account => account.AccountGroupID, accountGroup => accountGroup.AccountGroupID, (account, accountGroup) => new AccountInfo
                {
                    AccountID = account.AccountID,
                    Code = account.Code,
                    Name = account.Name,
                    IsPassive = account.IsPassive == 'Y',
                    Type = account.Type,
                    IsNoat = account.IsNoat == 'Y',
                    AccountGroupID = account.AccountGroupID,
                    AccountGroupName = accountGroup.Name,
                    CurrencyID = account.CurrencyID
                }).OrderBy(t => t.AccountID).ToList();
        }

        public static CurrencyRateInfo GetCurrencyByDate(int currencyID, DateTime date)
        {
            AxiomDataContext context = new AxiomDataContext();
            // First throws if no currency has this ID.
            var curCurrency =  context.Currencies.First(p => p.CurrencyID.Equals(currencyID));
            CurrencyRateInfo retVal = new Data.CurrencyRateInfo
            {
                CurrencyID = curCurrency.CurrencyID,
                Code = curCurrency.Code,
                Name = curCurrency.Name,
                IsLocal = curCurrency.IsLocal == 'Y',
                Rate = 1
            };

            // A local currency keeps rate 1. Otherwise the newest rate dated on or before date
            // wins: with rates on day 1 and day 10 and date on day 5, the day 1 rate is used; with
            // none, Rate stays 1.
            if (!retVal.IsLocal)
            {
                var ratesList = context.CurrencyRates.Where(p => p.CurrencyID.Equals(currencyID) && p.RateDate <= date)
                .OrderByDescending(p => p.RateDate)
                .ToList();

                if (ratesList != null && ratesList.Count > 0)
                {
                    retVal.Rate = ratesList[0].Rate;
                }
            }

            return retVal;
        }

        public static List<NoatIndicatorInfo> GetNoatIndicatorByType(string type)
        {
            AxiomDataContext context = new AxiomDataContext();

            // Type matches by substring, so a stored Type holding several codes appears for each
            // of them.
            return context.NoatIndicators.Where(c => c.Type.Contains(type)).Select(c => new NoatIndicatorInfo
            {
                Indicator = c
            }).OrderBy(o => o.Indicator.Code).ToList();
        }

        /// <summary>
        /// Only a header with InvoiceID 0 is saved; for any other ID nothing is written. mapID 0
        /// creates a fresh map, while a non-zero value reuses the caller's.
        /// </summary>
        public static void SetCashInvoice(CashInvoiceHeader cashInvoiceHdr, List<CashInvoiceDetail> cashInvoiceDtls, int mapID = 0)
        {
            // Unless Complete is reached the scope rolls back on dispose, so a failure in either
            // SubmitChanges leaves no header or details from this context.
            using var scope = new TransactionScope();
            AxiomDataContext context = new AxiomDataContext();
            var NowDate = System.DateTime.Now;

            if (cashInvoiceHdr.InvoiceID == 0)
            {
                if (cashInvoiceHdr.BillNo == Constants.AutoInvoiceNumber)
                {
                    cashInvoiceHdr.BillNo = SystemLogic.GetInvoiceNumber(cashInvoiceHdr.BillDate, Constants.AccInvoiceType.Cash);
                }

                // The counter advances even when the caller supplied its own BillNo.
                SystemLogic.InvoiceNumberIncrement(cashInvoiceHdr.BillDate);

                if (mapID == 0)
                {
                    mapID = InvoiceLogic.SetInvoiceMap(cashInvoiceHdr.InvType, cashInvoiceHdr.BillDate);
                }
                cashInvoiceHdr.InvoiceMapID = mapID;
                cashInvoiceHdr.CreatedBy = StartupInfo.CurrentUser.UserID;
                cashInvoiceHdr.CreatedDate = NowDate;
                cashInvoiceHdr.ModifiedBy = StartupInfo.CurrentUser.UserID;
                cashInvoiceHdr.ModifiedDate = NowDate;

                context.CashInvoiceHeaders.InsertOnSubmit(cashInvoiceHdr);

                // Submitted before the details so the header's generated InvoiceID can be copied
                // into each row.
                context.SubmitChanges();

                foreach (var row in cashInvoiceDtls)
                {
                    row.InvoiceMapID = mapID;
                    row.InvoiceID = cashInvoiceHdr.InvoiceID;
                    row.CreatedBy = StartupInfo.CurrentUser.UserID;
                    row.CreatedDate = NowDate;
                    row.ModifiedBy = StartupInfo.CurrentUser.UserID;
                    row.ModifiedDate = NowDate;
                }

                context.CashInvoiceDetails.InsertAllOnSubmit(cashInvoiceDtls);

                context.SubmitChanges();
            }
            scope.Complete();
        }
    }
}
