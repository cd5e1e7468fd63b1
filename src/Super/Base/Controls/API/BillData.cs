using System.Collections.Generic;

namespace Super.Base.Controls.API
{
	/// <summary>
	/// A bill sent to the e-barimt PosAPI; amounts are strings as the PosAPI reads them.
	/// billType "3" is an invoice to an organisation, otherwise a receipt; taxType "1".."4" (VAT_ABLE, VAT_ZERO, VAT_FREE, NO_VAT).
	/// </summary>
	public class BillData
	{
		public string amount { get; set; }
		public string vat { get; set; }
		public string cityTax { get; set; }
		public string cashAmount { get; set; }
		public string nonCashAmount { get; set; }
		public string districtCode { get; set; }
		public string posNo { get; set; }
		public string billType { get; set; }
		public string billIdSuffix { get; set; }
		public string taxType { get; set; }
		public List<BillStock> stocks { get; set; }
	}
}
