/*
 * Carries a PhoneOrderItem together with a mark name and a brand's ID and name.
 */
using Super.Account.Manager.Entity.Phone;

namespace Super.Account.Manager.Data.Phone
{
	public class PhoneOrderItemInfo
	{
		public PhoneOrderItem OrderItem { get; set; }

		public string MarkName { get; set; }

		public int BrandID { get; set; }

		public string BrandName { get; set; }
	}
}
