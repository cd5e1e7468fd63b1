using System;
using System.Data.Linq;
using System.Runtime.CompilerServices;

namespace Super.Account.Manager.Data.System
{
	public class ItemData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ItemData()
		{
		}
		/// <summary>
		/// ItemID
		/// </summary>
		public int ItemId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// ItemCode
		/// </summary>
		public String ItemCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// ItemName
		/// </summary>
		public String ItemName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// MeasureId
		/// </summary>
		public int MeasureId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// MeasureName
		/// </summary>
		public String MeasureName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// ItemGroupSortedOrder
		/// </summary>
		public String ItemGroupSortedOrder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// BalanceQty
		/// </summary>
		public decimal BalanceQty
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// Cost
		/// </summary>
		public decimal Cost
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// KeeperID
		/// </summary>
		public int KeeperID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// KeeperName
		/// </summary>
		public String KeeperName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// Price
		/// </summary>
		public decimal Price
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// ItemBarCode
		/// </summary>
		public String ItemBarCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// GroupName
		/// </summary>
		public String GroupName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
	}
}
