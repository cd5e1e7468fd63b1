namespace Super.Base.Controls.API
{
	/// <summary>
	/// One item line of a BillData.
	/// </summary>
	public class BillStock
	{
		public string code { get; set; }
		public string name { get; set; }
		public string measureUnit { get; set; }
		public string qty { get; set; }
		public string unitPrice { get; set; }
		public string totalAmount { get; set; }
		public string vat { get; set; }
		public string cityTax { get; set; }
	}
}
