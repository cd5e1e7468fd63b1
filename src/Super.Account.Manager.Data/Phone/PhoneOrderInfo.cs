/*
 * Holds one PhoneOrder together with a list of PhoneOrderList entries.
 */
using System.Collections.Generic;
using Super.Account.Manager.Entity.Phone;

namespace Super.Account.Manager.Data.Phone
{
	public class PhoneOrderInfo
	{
		public PhoneOrder Order { get; set; }

		public List<PhoneOrderList> OrderList { get; set; }
	}
}
