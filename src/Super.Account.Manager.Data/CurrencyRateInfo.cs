using System;
using System.Runtime.CompilerServices;

namespace Super.Account.Manager.Data
{
	/// <summary>
	/// Currency Rate Info
	/// </summary>
	public class CurrencyRateInfo
	{
		#region Contructors
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CurrencyRateInfo()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// CurrencyID
		/// </summary>
		public int CurrencyID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// Code
		/// </summary>
		public String Code
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// Name
		/// </summary>
		public String Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// IsLocal
		/// </summary>
		public bool IsLocal
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// Rate
		/// </summary>
		public decimal Rate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		#endregion
	}
}
