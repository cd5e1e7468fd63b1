using System;
using System.Runtime.CompilerServices;

namespace Super.Account.Manager.Data
{
	/// <summary>
	/// Account Info
	/// </summary>
	public class AccountInfo
	{
		#region Contructors
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AccountInfo() 
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// AccountID
		/// </summary>
		public int AccountID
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
		/// AccountGroupID
		/// </summary>
		public int AccountGroupID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// AccountGroupName
		/// </summary>
		public String AccountGroupName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// IsPassive
		/// </summary>
		public bool IsPassive
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// IsNoat
		/// </summary>
		public bool IsNoat
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// Type
		/// </summary>
		public String Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// CurrencyID
		/// </summary>
		public String CurrencyID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}	
		#endregion
	}
}
