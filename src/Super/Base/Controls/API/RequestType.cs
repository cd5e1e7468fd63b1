namespace Super.Base.Controls.API
{
	/// <summary>
	/// What a PosApiRequest asks of the e-barimt PosAPI.
	/// </summary>
	public enum RequestType
	{
		Info,
		IsAvailable,
		SendData,
		Put
	}
}
