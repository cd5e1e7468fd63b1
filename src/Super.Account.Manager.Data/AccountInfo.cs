using System;

namespace Super.Account.Manager.Data
{
	/// <summary>
	/// Account Info
	/// </summary>
	public class AccountInfo
	{
		#region Contructors
		/// <summary>
		/// The empty constructor leaves numbers at zero, both flags false and all strings null, so
		/// callers must set Code, Name, Type and CurrencyID themselves.
		/// </summary>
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
			get;
			set;
		}
		/// <summary>
		/// Code
		/// </summary>
		public String Code
		{
			get;
			set;
		}
		/// <summary>
		/// Name
		/// </summary>
		public String Name
		{
			get;
			set;
		}
		/// <summary>
		/// AccountGroupID
		/// </summary>
		public int AccountGroupID
		{
			get;
			set;
		}
		/// <summary>
		/// AccountGroupName
		/// </summary>
		public String AccountGroupName
		{
			get;
			set;
		}
		/// <summary>
		/// IsPassive
		/// </summary>
		public bool IsPassive
		{
			get;
			set;
		}
		/// <summary>
		/// IsNoat
		/// </summary>
		public bool IsNoat
		{
			get;
			set;
		}
		/// <summary>
		/// Type
		/// </summary>
		public String Type
		{
			get;
			set;
		}
		/// <summary>
		/// CurrencyID
		/// </summary>
		public String CurrencyID
		{
			// CurrencyID is a string here but an int in CurrencyRateInfo, so matching the two
			// needs a conversion.
			get;
			set;
		}	
		#endregion
	}
}
