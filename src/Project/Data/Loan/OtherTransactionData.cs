using System;

namespace Super.Account.Manager.Data.Loan
{
	public partial class OtherTransactionData
	{
		public OtherTransaction OtherTransaction { get; set; }
		public string EmployeeName { get; set; }
	}
}
