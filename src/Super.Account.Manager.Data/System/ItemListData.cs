namespace Super.Account.Manager.Data.System
{
	/// <summary>
	/// Item with the names of its group and measure (InfoLogic.GetItems).
	/// </summary>
	public class ItemListData
	{
		public Item Item { get; set; }
		public string ItemGroupName { get; set; }
		public string ItemMeasureName { get; set; }
	}
}
