using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.BusinessLogic;
using Super.Account.Manager.Common;
using Super.Base.Controls.API;
using Xunit;

namespace Super.Account.Manager.Tests
{
    /// <summary>
    /// Each test talks to PosApiLogic with the merchant TIN placed in
    /// Configuration.LoanConfigurations only for the length of one call.
    /// </summary>
    public class PosApiTests
    {
        const string Tin = "37900062359";
        /// <summary>
        /// Seeded from the clock so invoice ids differ between runs on the shared database. Send
        /// reads the log back with Single on InvoiceID, so a repeated id would make it throw.
        /// </summary>
        static long _invoiceId = DateTime.Now.Ticks % 1000000000;

        /// <summary>
        /// xUnit builds a new instance for every test, so every test logs in first.
        /// </summary>
        public PosApiTests() => TestDb.LogIn();

        /// <summary>
        /// Each call takes the next invoice id. The TIN entry is removed again in finally, so it
        /// never outlives the call, even when SendRequest or the log lookup throws.
        /// </summary>
        static PosApiResult Send(PosApiRequest request, out PosApiLog log, bool tinSet = true)
        {
            long invoiceId = ++_invoiceId;
            // Removing before adding keeps at most one EBarimtTinNumber entry.
            Configuration.LoanConfigurations.RemoveAll(c => c.ConfigurationID == "EBarimtTinNumber");
            if (tinSet) Configuration.LoanConfigurations.Add(new LoanConfiguration { ConfigurationID = "EBarimtTinNumber", Value = Tin });
            try
            {
                var result = PosApiLogic.SendRequest(request, invoiceId);
                log = new AxiomDataContext().PosApiLogs.Single(l => l.InvoiceID == invoiceId);
                return result;
            }
            finally
            {
                Configuration.LoanConfigurations.RemoveAll(c => c.ConfigurationID == "EBarimtTinNumber");
            }
        }

        /// <summary>
        /// The bill adds up: 2 × 550 = 1100 plus 2200 gives 3300, and vat 100 + 200 = 300. Callers
        /// split the 3300 between cash and card, e.g. 1300 + 2000.
        /// </summary>
        static PosApiRequest Bill(string billType, string taxType, string cash, string card, string suffix = null)
        {
            return new PosApiRequest
            {
                Type = RequestType.Put,
                BillData = new BillData
                {
                    amount = "3300", vat = "300", cityTax = "0", cashAmount = cash, nonCashAmount = card, districtCode = "2401",
                    billType = billType, taxType = taxType, billIdSuffix = suffix,
                    stocks = new List<BillStock>
                    {
                        new BillStock { code = "A1", name = "Tea", measureUnit = "ш", qty = "2", unitPrice = "550", totalAmount = "1100", vat = "100", cityTax = "0" },
                        new BillStock { code = "B2", name = "Cup", measureUnit = "ш", qty = "1", unitPrice = "2200", totalAmount = "2200", vat = "200", cityTax = "0" },
                    }
                }
            };
        }

        [Fact]
        public void PutRegistersTheBillAndLogsIt()
        {
            PosApiLog log;
            var result = Send(Bill("1", "1", "1300", "2000"), out log);

            Assert.Equal("true", result.success);
            // Amounts come back with two decimals, whatever form they were sent in.
            Assert.Equal(new[] { "3300.00", "3300.00", "300.00", "0.00" }, new[] { result.amount, result.paidAmount, result.vat, result.cityTax });
            Assert.StartsWith(Tin + "001", result.billId);
            Assert.NotEmpty(result.qrData);
            Assert.Contains("\"Type\":\"B2C_RECEIPT\"", result.resultStr);
            Assert.Contains("\"TaxType\":\"VAT_ABLE\"", result.resultStr);
            Assert.Contains("{\"Code\":\"CASH\",\"Status\":\"PAID\",\"PaidAmount\":1300}", result.resultStr);
            Assert.Contains("{\"Code\":\"PAYMENT_CARD\",\"Status\":\"PAID\",\"PaidAmount\":2000}", result.resultStr);

            // the log row: the request as sent, the answer with its QR text cut out and its lottery masked
            Assert.Equal(new[] { "Put", "Serkhemjilt", result.billId, "" }, new[] { log.Type, log.Status, log.PosApiID, log.ErrorID });
            Assert.Contains("\"amount\":\"3300\"", log.InputData);
            Assert.Contains("\"TotalAmount\":3300", log.ResultData);
            Assert.DoesNotContain(result.qrData, log.ResultData);
            Assert.DoesNotContain(result.lottery, log.ResultData);
        }

        [Fact]
        public void PutReceiptTypesTaxTypesPaymentsAndDuplicates()
        {
            PosApiLog log;
            var invoice = Send(Bill("3", "2", "3300", null), out log);
            Assert.Equal("true", invoice.success);
            Assert.Null(invoice.lottery);
            Assert.Contains("\"Type\":\"B2C_INVOICE\"", invoice.resultStr);
            Assert.Contains("\"TaxType\":\"VAT_ZERO\"", invoice.resultStr);
            Assert.Contains("\"Payments\":[{\"Code\":\"CASH\"", invoice.resultStr);
            Assert.DoesNotContain("PAYMENT_CARD", invoice.resultStr);

            // Card-only bills. A null tax type is expected to come back as VAT_ABLE.
            foreach (var tax in new[] { new[] { "3", "VAT_FREE" }, new[] { "4", "NO_VAT" }, new[] { null, "VAT_ABLE" } })
                Assert.Contains("\"TaxType\":\"" + tax[1] + "\"", Send(Bill("1", tax[0], null, "3300"), out log).resultStr);

            // Taken from the current counter so every run uses a suffix it has not sent before.
            string suffix = "S" + _invoiceId;
            var first = Send(Bill("1", "1", "3300", null, suffix), out log);
            var again = Send(Bill("1", "1", "3300", null, suffix), out log);
            Assert.Equal(new[] { "true", "false", "DUPLICATED", first.billId }, new[] { first.success, again.success, again.errorCode, again.billId });
            // log holds the second, refused send.
            Assert.Equal(new[] { "-", "DUPLICATED" }, new[] { log.Status, log.ErrorID });
        }

        [Fact]
        public void PutIsRefusedWithoutTheMerchantTin()
        {
            PosApiLog log;
            // With tinSet false the entry is only removed, so the request goes out with no TIN
            // configured.
            var result = Send(Bill("1", "1", "3300", null), out log, tinSet: false);
            Assert.Equal(new[] { "false", "BILL999" }, new[] { result.success, result.errorCode });
            Assert.Contains("ebarimt.tinNumber", result.message);
            Assert.Equal(new[] { "Put", "-", "", "BILL999", result.message, "" }, new[] { log.Type, log.Status, log.PosApiID, log.ErrorID, log.ErrorMessage, log.ResultData });
        }

        [Fact]
        public void InfoIsLoggedAndLookupsRefuseAnEmptyCode()
        {
            PosApiLog log;
            var info = Send(new PosApiRequest { Type = RequestType.Info }, out log);
            Assert.Equal(new[] { "true", "Info", "Serkhemjilt" }, new[] { info.success, log.Type, log.Status });
            Assert.Contains("\"OperatorTIN\":\"" + info.registerNo + "\"", log.ResultData);

            // Whitespace, null and empty codes are all refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => PosApiLogic.GetOrganizationInfo(" "));
            Assert.Throws<ArgumentException>(() => PosApiLogic.GetTinInfo(null));
            Assert.Throws<ArgumentException>(() => PosApiLogic.GetSubDistrictList(""));
            Assert.Throws<ArgumentException>(() => PosApiLogic.GetBankAccounts(""));
        }
    }
}
