using System.Runtime.CompilerServices;

namespace Super.Account.Manager.Data
{
	public class NoatIndicatorInfo
	{
		private NoatIndicator m_Indicator;

		#region Constructor

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NoatIndicatorInfo()
		{
		}

		#endregion

		#region Properties
		/// <summary>
		/// Indicator
		/// </summary>
		public NoatIndicator Indicator
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_Indicator; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { m_Indicator = value; }
		}
		/// <summary>
		/// DisplayName
		/// </summary>
		public string DisplayName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                return string.Format(Localization.Global.GetString(9980), Indicator.Code, Indicator.Name);
			}
		}
		#endregion
	}
}
