// Stand-in for the models of the vendor's CloudLine.PosApi.Client (the e-barimt PosAPI 3.0 client),
// which no package serves: the types and members Super.Account.Manager uses, the fields the look-ups
// answer with, and the request fields a receipt response echoes back (type, tax type, payments).
using System;
using System.Collections.Generic;

namespace CloudLine.PosApi.Client.Models
{
    public class ReceiptRequest
    {
        public string BranchNo { get; set; }
        public string DistrictCode { get; set; }
        public string MerchantTin { get; set; }
        public string PosNo { get; set; }
        public string Type { get; set; }
        public string BillIdSuffix { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal TotalVAT { get; set; }
        public decimal TotalCityTax { get; set; }
        public List<SubReceipt> Receipts { get; set; }
        public List<Payment> Payments { get; set; }
    }

    public class SubReceipt
    {
        public decimal TotalAmount { get; set; }
        public decimal TotalVAT { get; set; }
        public decimal TotalCityTax { get; set; }
        public string TaxType { get; set; }
        public string MerchantTin { get; set; }
        public List<ReceiptItem> Items { get; set; }
    }

    public class ReceiptItem
    {
        public string Name { get; set; }
        public string BarCode { get; set; }
        public string BarCodeType { get; set; }
        public string ClassificationCode { get; set; }
        public string TaxProductCode { get; set; }
        public string MeasureUnit { get; set; }
        public decimal Qty { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal TotalVAT { get; set; }
        public decimal TotalCityTax { get; set; }
        public decimal TotalAmount { get; set; }
    }

    public class Payment
    {
        public string Code { get; set; }
        public string Status { get; set; }
        public decimal PaidAmount { get; set; }
    }

    public class ReceiptResponse
    {
        public string Status { get; set; }
        public string Message { get; set; }
        public string Type { get; set; }
        public DateTime Date { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal TotalVAT { get; set; }
        public decimal TotalCityTax { get; set; }
        public string Lottery { get; set; }
        public string QrData { get; set; }
        public List<ReceiptResponseItem> Receipts { get; set; }
        public List<Payment> Payments { get; set; }
    }

    public class ReceiptResponseItem
    {
        public string Id { get; set; }
        public string TaxType { get; set; }
        public decimal TotalAmount { get; set; }
    }

    public class InfoResponse
    {
        public string OperatorTIN { get; set; }
        public string OperatorName { get; set; }
        public string PosNo { get; set; }
    }

    public class CustomerInfoResponse
    {
        public string Name { get; set; }
        public bool VatPayer { get; set; }
        public bool CityPayer { get; set; }
    }

    public class CustomerTinInfoResponse
    {
        public string Tin { get; set; }
    }

    public class DistrictInfo
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class SubDistrictInfo
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class BankAccountResponse
    {
        public string BankName { get; set; }
        public string BankAccountNo { get; set; }
    }
}
