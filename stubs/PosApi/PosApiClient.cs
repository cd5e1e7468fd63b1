// Stand-in for CloudLine.PosApi.Client.PosApiClient, the vendor's client of the tax authority's
// e-barimt PosAPI 3.0 service (no package serves it). It answers in-process, as that service does:
// each sub-receipt gets an id from a running counter, the receipt a date, QR text made from its
// content and, for a B2C_RECEIPT, a lottery number; its totals are summed from its items and it echoes
// the type, tax types and payments sent. A bill id suffix sent twice by one merchant is a DUPLICATE_ERROR. Taxpayer, district and bank-account look-ups read the small tables kept below.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using CloudLine.PosApi.Client.Models;

namespace CloudLine.PosApi.Client
{
    public class PosApiClient
    {
        private class TaxPayer
        {
            public string RegNo, Tin, Name;
            public bool VatPayer, CityPayer;
            public BankAccountResponse[] Accounts;
        }

        // The operator this POS is registered to, and the taxpayers the service knows.
        private const string PosNo = "001";
        private static readonly TaxPayer[] TaxPayers =
        {
            new TaxPayer { RegNo = "6235972", Tin = "37900062359", Name = "Супер Ломбард ХХК", VatPayer = true, CityPayer = true,
                Accounts = new[] { new BankAccountResponse { BankName = "Хаан банк", BankAccountNo = "5012345678" } } },
            new TaxPayer { RegNo = "5317878", Tin = "26700053178", Name = "Номин Трейд ХХК", VatPayer = true, CityPayer = false,
                Accounts = new[] { new BankAccountResponse { BankName = "Голомт банк", BankAccountNo = "1105123456" },
                                   new BankAccountResponse { BankName = "Хас банк", BankAccountNo = "5000456789" } } },
            new TaxPayer { RegNo = "2801155", Tin = "11200028011", Name = "Алтан Говь ХХК", VatPayer = false, CityPayer = false,
                Accounts = new BankAccountResponse[0] },
        };
        private static readonly Dictionary<DistrictInfo, SubDistrictInfo[]> Districts = new Dictionary<DistrictInfo, SubDistrictInfo[]>
        {
            { new DistrictInfo { Code = "23", Name = "Баянгол" }, new[] { new SubDistrictInfo { Code = "2301", Name = "1-р хороо" }, new SubDistrictInfo { Code = "2302", Name = "2-р хороо" } } },
            { new DistrictInfo { Code = "24", Name = "Баянзүрх" }, new[] { new SubDistrictInfo { Code = "2401", Name = "1-р хороо" }, new SubDistrictInfo { Code = "2402", Name = "2-р хороо" }, new SubDistrictInfo { Code = "2403", Name = "3-р хороо" } } },
            { new DistrictInfo { Code = "25", Name = "Сүхбаатар" }, new[] { new SubDistrictInfo { Code = "2501", Name = "1-р хороо" } } },
        };

        private static readonly object Sync = new object();
        private static int _counter;
        private static readonly Dictionary<string, ReceiptResponse> Issued = new Dictionary<string, ReceiptResponse>();

        /// <summary>
        /// Fixed to the first taxpayer in the table and POS number 001, where the real client reads
        /// its operator info from the PosAPI service.
        /// </summary>
        public Task<InfoResponse> GetInfoAsync()
        {
            var op = TaxPayers[0];
            return Task.FromResult(new InfoResponse { OperatorTIN = op.Tin, OperatorName = op.Name, PosNo = PosNo });
        }

        /// <summary>
        /// Always true in this stub, with no call made, while the real client asks the PosAPI
        /// service whether it answers.
        /// </summary>
        public Task<bool> IsServiceAvailableAsync()
        {
            return Task.FromResult(true);
        }

        /// <summary>The service sends its stored receipts on to the tax authority; there is none here to send them to.</summary>
        public Task SendDataAsync()
        {
            return Task.CompletedTask;
        }

        public Task<ReceiptResponse> CreateReceiptAsync(ReceiptRequest request)
        {
            var items = request.Receipts.SelectMany(r => r.Items).ToList();
            string key = request.MerchantTin + "/" + request.BillIdSuffix;
            lock (Sync)
            {
                ReceiptResponse issued;
                if (!string.IsNullOrEmpty(request.BillIdSuffix) && Issued.TryGetValue(key, out issued))
                {
                    return Task.FromResult(new ReceiptResponse
                    {
                        Status = "DUPLICATE_ERROR", Message = "Баримт давхардсан: " + request.BillIdSuffix, Type = issued.Type, Date = issued.Date,
                        TotalAmount = issued.TotalAmount, TotalVAT = issued.TotalVAT, TotalCityTax = issued.TotalCityTax,
                        Receipts = issued.Receipts, Payments = issued.Payments
                    });
                }

                DateTime date = DateTime.Now;
                var response = new ReceiptResponse
                {
                    Status = "SUCCESS",
                    Type = request.Type,
                    Date = date,
                    TotalAmount = items.Sum(i => i.TotalAmount),
                    TotalVAT = items.Sum(i => i.TotalVAT),
                    TotalCityTax = items.Sum(i => i.TotalCityTax),
                    Receipts = request.Receipts.Select(r => new ReceiptResponseItem
                    {
                        Id = request.MerchantTin + request.PosNo + date.ToString("yyyyMMdd") + (++_counter).ToString("D6"),
                        TaxType = r.TaxType,
                        TotalAmount = r.Items.Sum(i => i.TotalAmount)
                    }).ToList(),
                    Payments = request.Payments
                };
                string content = string.Join(",", response.Receipts.Select(r => r.Id)) + "|" + request.Type + "|" + string.Join(";", items.Select(i =>
                    i.TaxProductCode + ":" + i.Qty + "x" + i.UnitPrice + "=" + i.TotalAmount + "/" + i.TotalVAT + "/" + i.TotalCityTax));
                byte[] hash;
                using (var sha = SHA256.Create()) hash = sha.ComputeHash(Encoding.UTF8.GetBytes(content));
                response.QrData = string.Concat(hash.Select(b => b.ToString("D3")));
                if (request.Type == "B2C_RECEIPT")
                {
                    response.Lottery = string.Concat((char)('A' + hash[0] % 26), (char)('A' + hash[1] % 26), " ",
                        (BitConverter.ToUInt32(hash, 2) % 100000000).ToString("D8"));
                }
                if (!string.IsNullOrEmpty(request.BillIdSuffix)) Issued[key] = response;
                return Task.FromResult(response);
            }
        }

        /// <summary>
        /// Searches only the three-taxpayer table above and gives null for any other registry
        /// number, where the real client asks the service.
        /// </summary>
        public Task<CustomerInfoResponse> GetOrganizationInfoAsync(string regNo)
        {
            var t = TaxPayers.FirstOrDefault(o => o.RegNo == regNo);
            return Task.FromResult(t == null ? null : new CustomerInfoResponse { Name = t.Name, VatPayer = t.VatPayer, CityPayer = t.CityPayer });
        }

        public Task<CustomerTinInfoResponse> GetTinInfoAsync(string regNo)
        {
            var t = TaxPayers.FirstOrDefault(o => o.RegNo == regNo);
            return Task.FromResult(t == null ? null : new CustomerTinInfoResponse { Tin = t.Tin });
        }

        /// <summary>
        /// Only the three districts in the table above are listed here, where the real client gets
        /// the list from the service.
        /// </summary>
        public Task<List<DistrictInfo>> GetDistrictListAsync()
        {
            return Task.FromResult(Districts.Keys.ToList());
        }

        public Task<List<SubDistrictInfo>> GetSubDistrictListAsync(string districtCode)
        {
            return Task.FromResult(Districts.Where(d => d.Key.Code == districtCode).SelectMany(d => d.Value).ToList());
        }

        /// <summary>
        /// An unknown TIN gives an empty list in this stub, not a call to the service.
        /// </summary>
        public Task<List<BankAccountResponse>> GetBankAccountsAsync(string tin)
        {
            var t = TaxPayers.FirstOrDefault(o => o.Tin == tin);
            return Task.FromResult(t == null ? new List<BankAccountResponse>() : t.Accounts.ToList());
        }
    }
}
