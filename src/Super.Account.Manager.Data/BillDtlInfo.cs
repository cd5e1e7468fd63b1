namespace Super.Account.Manager.Data.Pos
{
	/// <summary>
	/// One line of a POS invoice (Pos.InvoiceDtl) with its item's code and name.
	/// </summary>
	public class BillDtlInfo
	{
		public long BillId { get; set; }
		public int ItemId { get; set; }
		public string ItemCode { get; set; }
		public string ItemName { get; set; }
		public decimal Price { get; set; }
		public decimal Qty { get; set; }
		public decimal Discount { get; set; }
	}
}
