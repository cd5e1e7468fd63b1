using System;

namespace Super.Account.Manager.Data.Loan
{
	/// <summary>
	/// An interest config of a goods group with its creation time and status.
	/// </summary>
	public class InterestConfigData
	{
		public InterestConfig Config { get; set; }
		public DateTime CreatedDateTime { get; set; }
		/// <summary>
		/// Status is an int here, not the Loan Status enum, whose stored codes are strings.
		/// </summary>
		public int Status { get; set; }
		public string InterestConfigID { get; set; }
		public int CreatedBy { get; set; }
		public DateTime CreatedDate { get; set; }
		public int ModifiedBy { get; set; }
		public DateTime ModifiedDate { get; set; }
	}
}
