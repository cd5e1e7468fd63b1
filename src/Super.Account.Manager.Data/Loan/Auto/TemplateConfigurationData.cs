using System.Collections.Generic;

namespace Super.Account.Manager.Data.Loan.Auto
{
	/// <summary>
	/// Carries the template-by-group rows together with a list of goods groups.
	/// </summary>
	public class TemplateConfigurationData
	{
		public List<TemplateByGroupData> Datas { get; set; }
		public List<GoodsGroup> GoodsGroups { get; set; }
	}
}
