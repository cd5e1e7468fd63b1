/*
 * Sends e-receipt requests and lookup queries through one shared PosApiClient and turns the
 * replies into PosApiResult objects whose fields are all strings. SendRequestAsync chooses a
 * client call from the request type. For bill requests, ConvertInputToRequest builds a
 * ReceiptRequest from BillData, and ConvertResponse or ConvertInfoResponse map the reply back. The
 * finally block in SendRequestAsync then hands every outcome, success or error, to SetPosApiLog,
 * which writes a row to the database. Each public async method has a synchronous twin that runs it
 * on the thread pool and blocks until it finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CloudLine.PosApi.Client;
using CloudLine.PosApi.Client.Models;
using System.Web.Script.Serialization;
using Super.Base.Controls.API;
using Super.Account.Manager.Common;

namespace Super.Account.Manager.BusinessLogic
{
    public class PosApiLogic
    {
        /// <summary>
        /// One client serves every caller in the process. It is created on the first GetClient call
        /// and kept for the life of the process.
        /// </summary>
        private static PosApiClient _posApiClient;
        /// <summary>
        /// Formats a value with exactly two decimals, for example 1234.5 becomes "1234.50" under a
        /// culture that uses a dot.
        /// </summary>
        public const string NUMBER_FORMAT = "0.00";

        /// <summary>
        /// Each method reaches the client only through here, so construction happens on the first
        /// use rather than when the class loads.
        /// </summary>
        private static PosApiClient GetClient()
        {
            if (_posApiClient == null)
            {
                _posApiClient = new PosApiClient();
            }
            return _posApiClient;
        }

        /// <summary>
        /// Task.Run moves the async work onto a thread-pool thread, and GetAwaiter().GetResult()
        /// blocks the caller until the work is done. If anything throws, the caller gets the
        /// original exception, not one wrapped in an AggregateException.
        /// </summary>
        public static PosApiResult SendRequest(PosApiRequest request, long invoiceId = 0)
        {
            return Task.Run(() => SendRequestAsync(request, invoiceId)).GetAwaiter().GetResult();
        }

        public static async Task<PosApiResult> SendRequestAsync(PosApiRequest request, long invoiceId = 0)
        {
            // The result starts out empty, so a request type that matches no case returns, and
            // logs, a blank result.
            PosApiResult output = new PosApiResult();
            // The time is taken before the remote call so that the log can pair it with the finish
            // time taken in SetPosApiLog.
            DateTime startDate = DateTime.Now;

            // resultStr is set only after a call succeeds, so on any exception the log receives
            // this empty string.
            string resultStr = "";
            try
            {
                var client = GetClient();
                switch (request.Type)
                {
                    case RequestType.Info:
                        var infoResponse = await client.GetInfoAsync().ConfigureAwait(false);
                        output = ConvertInfoResponse(infoResponse);
                        resultStr = new JavaScriptSerializer().Serialize(infoResponse);
                        break;
                    case RequestType.IsAvailable:
                        var serviceStatus = await client.IsServiceAvailableAsync().ConfigureAwait(false);
                        output = new PosApiResult
                        {
                            success = serviceStatus ? "true" : "false",
                            message = serviceStatus ? "Амжилтай холбогдлоо" : "Тухайн үйлчлүүлэгчтэй ачааллын зөрүүтэй байна"
                        };
                        // Serializes an anonymous object, giving text such as {"available":true}.
                        resultStr = new JavaScriptSerializer().Serialize(new { available = serviceStatus });
                        break;
                    case RequestType.SendData:
                        // Success is reported whenever this call returns without throwing; no
                        // value from the call is checked.
                        await client.SendDataAsync().ConfigureAwait(false);
                        output = new PosApiResult { success = "true", message = "Мэдээллээ илгээлээ" };
                        resultStr = new JavaScriptSerializer().Serialize(new { success = true, message = "Мэдээллээ илгээлээ" });
                        break;
                    case RequestType.Put:
                        // This can throw InvalidOperationException when the TIN setting is empty.
                        // The catch below turns that into a BILL999 result before any receipt is
                        // sent.
                        var receiptRequest = ConvertInputToRequest(request.BillData);
                        var receiptResponse = await client.CreateReceiptAsync(receiptRequest).ConfigureAwait(false);
                        output = ConvertResponse(receiptResponse);
                        resultStr = new JavaScriptSerializer().Serialize(receiptResponse);
                        break;
                }
                
                // An exception skips this step, so the error path never copies the raw text into
                // the result.
                output.resultStr = resultStr;
            }
            catch (Exception ex)
            {
                // Every failure sets errorCode BILL999 and success "false". The branches differ
                // only in the message, which is picked by searching the exception text for a
                // substring.
                string errMsg = ex.Message;

                // Check for 32-bit JRE issue on 64-bit machine
                if (errMsg.Contains("setpos.dll"))
                {
                    output.errorCode = "BILL999";
                    // The wording depends on whether the operating system running the code is
                    // 64-bit.
                    output.message = string.Format("64 битийн программын хувьд {0} OUTREXX.API файл хэрэгтэй.",
                        Environment.Is64BitOperatingSystem ? "64 битийн Java ашиглана" : "32 битийн Java ашиглана");
                    output.success = "false";
                }
                // Check for missing Java
                else if (errMsg.Contains("JRE is not installed"))
                {
                    output.errorCode = "BILL999";
                    output.message = "Ebarimt-ын програм ажиллахад Java шаардлагатай. Java татан суулгана уу https://adoptium.net/temurin/releases?os=windows&arch=aarch64.\n" +
                        "64 битийн программын хувьд 64 битийн JAVA татаж суулгана уу.";
                    output.success = "false";
                }
                else
                {
                    output.errorCode = "BILL999";
                    output.message = "Алдаа гарлаа: " + ex.Message;
                    output.success = "false";
                }
            }
            finally
            {
                // This runs on both the success and the error path, so every call makes exactly
                // one logging attempt, carrying whatever output holds at that point.
                SetPosApiLog(request, invoiceId, 0, startDate, output, resultStr);
            }

            return output;
        }

        /// <summary>
        /// Maps bill fields onto a receipt request. BranchNo is fixed at "001" and PosNo falls back
        /// to "001" when it is null. All amount strings go through GetAmount, so text that does not
        /// parse becomes 0 instead of throwing.
        /// </summary>
        private static ReceiptRequest ConvertInputToRequest(BillData billData)
        {
            string tinNumber = Configuration.EBarimtTinNumber;
            if (string.IsNullOrEmpty(tinNumber))
            {
                throw new InvalidOperationException("ebarimt.tinNumber тохиргоо тохируулагдаагүй байна. Төлбөрийн хүлээгдэж авах тохиргоон дээрээс тохиргоогоо хадгална уу.");
            }

            ReceiptRequest request = new ReceiptRequest
            {
                BranchNo = "001",
                TotalAmount = GetAmount(billData.amount),
                TotalVAT = GetAmount(billData.vat),
                TotalCityTax = GetAmount(billData.cityTax),
                DistrictCode = billData.districtCode,
                MerchantTin = tinNumber,
                PosNo = billData.posNo ?? "001",
                Type = GetType(billData.billType),
                BillIdSuffix = billData.billIdSuffix,
                Receipts = new List<SubReceipt>(),
                Payments = new List<Payment>()
            };

            // A sub-receipt is added only when the bill has stock lines; otherwise Receipts stays
            // an empty list. The sub-receipt repeats the bill-level totals and carries the single
            // tax type chosen for the whole bill.
            if (billData.stocks != null && billData.stocks.Count > 0)
            {
                SubReceipt subReceipt = new SubReceipt
                {
                    TotalAmount = GetAmount(billData.amount),
                    TotalVAT = GetAmount(billData.vat),
                    TotalCityTax = GetAmount(billData.cityTax),
                    TaxType = GetTaxType(billData.taxType),
                    MerchantTin = tinNumber,
                    Items = new List<ReceiptItem>()
                };

                foreach (var p in billData.stocks)
                {
                    // Each stock line becomes one item with no barcode, barcode type "UNDEFINED"
                    // and classification code "2600000". The item's TaxProductCode comes from the
                    // stock code.
                    subReceipt.Items.Add(new ReceiptItem
                    {
                        Name = p.name,
                        BarCode = null,
                        BarCodeType = "UNDEFINED",
                        ClassificationCode = "2600000",
                        TaxProductCode = p.code,
                        MeasureUnit = p.measureUnit,
                        Qty = GetAmount(p.qty),
                        UnitPrice = GetAmount(p.unitPrice),
                        TotalVAT = GetAmount(p.vat),
                        TotalCityTax = GetAmount(p.cityTax),
                        TotalAmount = GetAmount(p.totalAmount)
                    });
                }

                request.Receipts.Add(subReceipt);
            }

            // Add payment
            decimal cashAmount = GetAmount(billData.cashAmount);
            decimal nonCashAmount = GetAmount(billData.nonCashAmount);

            if (cashAmount > 0)
            {
                request.Payments.Add(new Payment
                {
                    Code = "CASH",
                    Status = "PAID",
                    PaidAmount = cashAmount
                });
            }
            if (nonCashAmount > 0)
            {
                request.Payments.Add(new Payment
                {
                    Code = "PAYMENT_CARD",
                    Status = "PAID",
                    PaidAmount = nonCashAmount
                });
            }

            return request;
        }

        /// <summary>
        /// billId comes from the first sub-receipt of the reply. Both amount and paidAmount come
        /// from TotalAmount. success is "true" only when Status is exactly "SUCCESS", and the date
        /// uses 24-hour time.
        /// </summary>
        private static PosApiResult ConvertResponse(ReceiptResponse response)
        {
            PosApiResult output = new PosApiResult
            {
                billId = response.Receipts[0].Id,
                amount = response.TotalAmount.ToString(NUMBER_FORMAT),
                paidAmount = response.TotalAmount.ToString(NUMBER_FORMAT),
                vat = response.TotalVAT.ToString(NUMBER_FORMAT),
                cityTax = response.TotalCityTax.ToString(NUMBER_FORMAT),
                date = response.Date.ToString("yyyy-MM-dd HH:mm:ss"),
                lottery = response.Lottery,
                qrData = response.QrData,
                message = response.Message,
                success = response.Status == "SUCCESS" ? "true" : "false"
            };

            // A duplicate bill keeps success "false" but gets errorCode DUPLICATED, so callers can
            // tell it apart from other failures.
            if (response.Status == "DUPLICATE_ERROR")
            {
                output.errorCode = "DUPLICATED";
            }

            return output;
        }

        /// <summary>
        /// Any reply that comes back is treated as success. registerNo is taken from the operator
        /// TIN, and the message joins the operator name with the POS number.
        /// </summary>
        private static PosApiResult ConvertInfoResponse(InfoResponse response)
        {
            return new PosApiResult
            {
                registerNo = response.OperatorTIN,
                success = "true",
                message = "Компанийн код: " + response.OperatorName + ", СИТИ: " + response.PosNo
            };
        }

        /// <summary>
        /// "3" maps to B2C_INVOICE; any other value, null included, maps to B2C_RECEIPT.
        /// </summary>
        private static string GetType(string billType)
        {
            if (billType == "3")
            {
                return "B2C_INVOICE";
            }

            return "B2C_RECEIPT";
        }

        /// <summary>
        /// Note that "2" maps to VAT_ZERO and "3" to VAT_FREE, not the other way round. Null or any
        /// unknown code falls back to VAT_ABLE.
        /// </summary>
        private static string GetTaxType(string taxType)
        {
            if (taxType == "1")
            {
                return "VAT_ABLE";
            }
            else if (taxType == "3")
            {
                return "VAT_FREE";
            }
            else if (taxType == "2")
            {
                return "VAT_ZERO";
            }
            else if (taxType == "4")
            {
                return "NO_VAT";
            }
            return "VAT_ABLE";
        }

        /// <summary>
        /// Returns 0 for null, empty or unparsable text. TryParse follows the current culture, so
        /// "12.5" gives 12.5 only where the dot is the decimal separator. Negative numbers are
        /// passed through unchanged.
        /// </summary>
        private static decimal GetAmount(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }

            decimal result;
            if (decimal.TryParse(value, out result))
            {
                return result;
            }

            return 0;
        }

        /// <summary>
        /// Writes one PosApiLog row for a call. Any exception, database errors included, is caught
        /// and dropped, so logging can never change what SendRequestAsync returns.
        /// </summary>
        public static void SetPosApiLog(PosApiRequest request, long invoiceId, long posApiId, DateTime startDate, PosApiResult result, string resultStr)
        {
            try
            {
                using AxiomDataContext db = new AxiomDataContext();

                // The whole request, bill data included, is stored as JSON input.
                string inputData = new JavaScriptSerializer().Serialize(request);

                PosApiLog posApiLog = new PosApiLog();
                posApiLog.Type = request.Type.ToString();
                posApiLog.InputData = inputData;
                // The QR data text is removed from the stored result text.
                if(!string.IsNullOrEmpty(result.qrData))
                {
                    resultStr = resultStr.Replace(result.qrData ?? "", "");
                }
                if(!string.IsNullOrEmpty(result.lottery))
                {
                    // At this point lottery is known to be non-empty, so every occurrence of it is
                    // replaced with the fixed literal "Serkhemjilt".
                    resultStr = resultStr.Replace(result.lottery, string.IsNullOrEmpty(result.lottery) ? "-" : "Serkhemjilt");
                }
                posApiLog.ResultData = resultStr;
                posApiLog.StartDate = startDate;
                posApiLog.FinishDate = DateTime.Now;
                posApiLog.InvoiceID = invoiceId;
                // Null result fields are stored as empty strings.
                posApiLog.PosApiID = result.billId ?? string.Empty;
                posApiLog.ErrorID = result.errorCode ?? string.Empty;
                posApiLog.ErrorMessage = result.message ?? string.Empty;
                posApiLog.WarningMessage = result.lotteryWarningMsg ?? string.Empty;
                // Case is ignored in the comparison, so "True" and "true" both give "Serkhemjilt";
                // null or any other value gives "-".
                posApiLog.Status = result.success == null || !"true".Equals(result.success.ToLower()) ? "-" : "Serkhemjilt";

                db.PosApiLogs.InsertOnSubmit(posApiLog);
                // The insert reaches the database only here. The data context is disposed when the
                // using declaration goes out of scope at the end of the try block.
                db.SubmitChanges();
            }
            catch (Exception)
            {
            }
        }

        // ============================================
        // New Public API Methods
        // ============================================

        /// <summary>
        /// Get organization info from regNo (synchronous wrapper)
        /// </summary>
        public static CustomerInfoResponse GetOrganizationInfo(string regNo)
        {
            // This follows the same blocking pattern as SendRequest. Exceptions from the async
            // method, including the ArgumentException, reach the caller unwrapped.
            return Task.Run(() => GetOrganizationInfoAsync(regNo)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get organization info from regNo
        /// </summary>
        public static async Task<CustomerInfoResponse> GetOrganizationInfoAsync(string regNo)
        {
            // A blank or whitespace-only number is rejected before the shared client is created or
            // called.
            if (string.IsNullOrWhiteSpace(regNo))
            {
                throw new ArgumentException("Регистрийн дугаар оруулна уу", nameof(regNo));
            }
            var client = GetClient();
            return await client.GetOrganizationInfoAsync(regNo).ConfigureAwait(false);
        }

        /// <summary>
        /// Get taxpayer info from regNo (synchronous wrapper)
        /// </summary>
        public static CustomerTinInfoResponse GetTinInfo(string regNo)
        {
            return Task.Run(() => GetTinInfoAsync(regNo)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get taxpayer info from regNo
        /// </summary>
        public static async Task<CustomerTinInfoResponse> GetTinInfoAsync(string regNo)
        {
            // The check and message match GetOrganizationInfoAsync, and the lookup goes to the
            // client's TIN endpoint.
            if (string.IsNullOrWhiteSpace(regNo))
            {
                throw new ArgumentException("Регистрийн дугаар оруулна уу", nameof(regNo));
            }
            var client = GetClient();
            return await client.GetTinInfoAsync(regNo).ConfigureAwait(false);
        }

        /// <summary>
        /// Get list of all districts (synchronous wrapper)
        /// </summary>
        public static List<DistrictInfo> GetDistrictList()
        {
            // No argument is needed, so this blocking wrapper does no validation.
            return Task.Run(() => GetDistrictListAsync()).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get list of all districts
        /// </summary>
        public static async Task<List<DistrictInfo>> GetDistrictListAsync()
        {
            // The client's list is returned as it comes, with no filtering or caching here.
            var client = GetClient();
            return await client.GetDistrictListAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Get list of sub-districts for a given district code (synchronous wrapper)
        /// </summary>
        public static List<SubDistrictInfo> GetSubDistrictList(string districtCode)
        {
            return Task.Run(() => GetSubDistrictListAsync(districtCode)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get list of sub-districts for a given district code
        /// </summary>
        public static async Task<List<SubDistrictInfo>> GetSubDistrictListAsync(string districtCode)
        {
            // A blank district code throws ArgumentException instead of being sent to the service.
            if (string.IsNullOrWhiteSpace(districtCode))
            {
                throw new ArgumentException("Дүүргийн код оруулна уу", nameof(districtCode));
            }
            var client = GetClient();
            return await client.GetSubDistrictListAsync(districtCode).ConfigureAwait(false);
        }

        /// <summary>
        /// Get bank accounts for a given taxpayer TIN (synchronous wrapper)
        /// </summary>
        public static List<BankAccountResponse> GetBankAccounts(string tin)
        {
            return Task.Run(() => GetBankAccountsAsync(tin)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get bank accounts for a given taxpayer TIN
        /// </summary>
        public static async Task<List<BankAccountResponse>> GetBankAccountsAsync(string tin)
        {
            // A blank TIN throws ArgumentException, and the client is never reached.
            if (string.IsNullOrWhiteSpace(tin))
            {
                throw new ArgumentException("TIN оруулна уу", nameof(tin));
            }
            var client = GetClient();
            return await client.GetBankAccountsAsync(tin).ConfigureAwait(false);
        }

        /// <summary>
        /// Uses the same two-decimal format as receipt amounts, for example 3.456 becomes "3.46".
        /// </summary>
        public static string NumberToString(decimal amount)
        {
            return amount.ToString(NUMBER_FORMAT);
        }
    }
}
