/*
 * Plain borrower details with two phone numbers and a contact person. Nothing in the class is
 * checked or filled in automatically.
 */
namespace Super.Account.Manager.Data.Loan
{
	public partial class BorrowerInfo
	{
		public string RegisterNo { get; set; }
		public string Name { get; set; }
		public string LastName { get; set; }
		public string Phone1 { get; set; }
		public string Phone2 { get; set; }
		public string ContactPerson { get; set; }
		public string ContactPersonPhone { get; set; }
		public string Address { get; set; }
	}
}
