namespace Super.Account.Manager.Data.Pos
{
	/// <summary>
	/// Pos.Invoice.Status values: Normal is an invoice submitted from the POS and not yet paid.
	/// </summary>
	public static class InvoiceStatus
	{
		public const string Normal = "Normal";
	}
}
