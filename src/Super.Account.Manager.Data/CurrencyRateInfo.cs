using System;

namespace Super.Account.Manager.Data
{
	/// <summary>
	/// Currency Rate Info
	/// </summary>
	public class CurrencyRateInfo
	{
		#region Contructors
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
		/// IsLocal
		/// </summary>
		public bool IsLocal
		{
			get;
			set;
		}
		/// <summary>
		/// Rate
		/// </summary>
		public decimal Rate
		{
			// Rate is a decimal, so rates keep exact base-ten digits instead of binary
			// floating-point rounding.
			get;
			set;
		}
		#endregion
	}
}
