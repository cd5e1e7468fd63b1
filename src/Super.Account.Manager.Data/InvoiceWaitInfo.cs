using System;
using System.Collections.Generic;

namespace Super.Account.Manager.Data.Pos
{
	/// <summary>
	/// A POS invoice waiting for payment: its header values and line count, or the invoice with its lines.
	/// </summary>
	public class InvoiceWaitInfo
	{
		public long InvoiceId { get; set; }
		public DateTime InvoiceDate { get; set; }
		public decimal TotalAmount { get; set; }
		public int DtlCount { get; set; }
		public Invoice Invoice { get; set; }
		public List<BillDtlInfo> BillDtls { get; set; }
	}
}
