namespace Super.Account.Manager.Data.Loan.Auto
{
	/// <summary>
	/// Flat row that pairs a template's id and names with four goods group ids. Each id has a
	/// checked flag, and id and flag are matched by their numeric suffix.
	/// </summary>
	public class TemplateByGroupData
	{
		public int TemplateId { get; set; }
		public string TemplateName { get; set; }
		public string TemplateDisplayName { get; set; }
		public int GoodsGroupId1 { get; set; }
		public int GoodsGroupId2 { get; set; }
		public int GoodsGroupId3 { get; set; }
		public int GoodsGroupId4 { get; set; }
		public bool CheckedGoodsGroupId1 { get; set; }
		public bool CheckedGoodsGroupId2 { get; set; }
		public bool CheckedGoodsGroupId3 { get; set; }
		public bool CheckedGoodsGroupId4 { get; set; }
	}
}
