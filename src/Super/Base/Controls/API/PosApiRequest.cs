namespace Super.Base.Controls.API
{
	/// <summary>
	/// A request to the e-barimt PosAPI: its type and, for Put, the bill to register.
	/// </summary>
	public class PosApiRequest
	{
		public RequestType Type { get; set; }
		public BillData BillData { get; set; }
	}
}
