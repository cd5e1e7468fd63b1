namespace Super.Account.Manager.Data.Loan.Auto
{
	/// <summary>
	/// Plain record of a template's id, name and display name.
	/// </summary>
	public class TemplateData
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string DisplayName { get; set; }
	}
}
