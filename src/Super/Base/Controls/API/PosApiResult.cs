namespace Super.Base.Controls.API
{
	/// <summary>
	/// The answer of the e-barimt PosAPI as the program shows and logs it; success is "true" or "false".
	/// </summary>
	public class PosApiResult
	{
		public string success { get; set; }
		public string message { get; set; }
		public string errorCode { get; set; }
		public string billId { get; set; }
		public string date { get; set; }
		public string amount { get; set; }
		public string paidAmount { get; set; }
		public string vat { get; set; }
		public string cityTax { get; set; }
		public string lottery { get; set; }
		public string lotteryWarningMsg { get; set; }
		public string qrData { get; set; }
		public string registerNo { get; set; }
		public string resultStr { get; set; }
	}
}
