
/*
 * Wraps a NoatIndicator and builds its display text by filling a localized format with the
 * indicator's code and name.
 */
namespace Super.Account.Manager.Data
{
	public class NoatIndicatorInfo
	{
		private NoatIndicator m_Indicator;

		#region Constructor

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
			get { return m_Indicator; }
			set { m_Indicator = value; }
		}
		/// <summary>
		/// DisplayName
		/// </summary>
		public string DisplayName
		{
			get
			{
                // Indicator must be set first; reading this while it is null throws.
                return string.Format(Localization.Global.GetString(9980), Indicator.Code, Indicator.Name);
			}
		}
		#endregion
	}
}
