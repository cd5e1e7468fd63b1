using System;
using System.Data.Linq;

namespace Super.Account.Manager.Data.System
{
	/// <summary>
	/// Inside Super.Account.Manager.Data and below, a name qualified with System binds to this
	/// namespace first. Use global::System to reach the framework.
	/// </summary>
	public class ItemData
	{
		public ItemData()
		{
		}
		/// <summary>
		/// ItemID
		/// </summary>
		public int ItemId
		{
			get;
			set;
		}
		/// <summary>
		/// ItemCode
		/// </summary>
		public String ItemCode
		{
			get;
			set;
		}
		/// <summary>
		/// ItemName
		/// </summary>
		public String ItemName
		{
			get;
			set;
		}
		/// <summary>
		/// MeasureId
		/// </summary>
		public int MeasureId
		{
			get;
			set;
		}
		/// <summary>
		/// MeasureName
		/// </summary>
		public String MeasureName
		{
			get;
			set;
		}
		/// <summary>
		/// ItemGroupSortedOrder
		/// </summary>
		public String ItemGroupSortedOrder
		{
			get;
			set;
		}
		/// <summary>
		/// BalanceQty
		/// </summary>
		public decimal BalanceQty
		{
			// Quantities and money are decimal so sums keep exact base-ten values.
			get;
			set;
		}
		/// <summary>
		/// Cost
		/// </summary>
		public decimal Cost
		{
			get;
			set;
		}
		/// <summary>
		/// KeeperID
		/// </summary>
		public int KeeperID
		{
			// The ID and name pairs are set independently, and nothing here keeps them consistent.
			get;
			set;
		}
		/// <summary>
		/// KeeperName
		/// </summary>
		public String KeeperName
		{
			get;
			set;
		}
		/// <summary>
		/// Price
		/// </summary>
		public decimal Price
		{
			get;
			set;
		}
		/// <summary>
		/// ItemBarCode
		/// </summary>
		public String ItemBarCode
		{
			get;
			set;
		}
		/// <summary>
		/// GroupName
		/// </summary>
		public String GroupName
		{
			get;
			set;
		}
	}
}
