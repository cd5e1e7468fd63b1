/*
 * Holds one item ID paired with one account ID, both freely settable.
 */
using System.Data.Linq;
using Super.Base.Util;

namespace Super.Account.Manager.BusinessLogic
{
    public class AccountSelect
    {
        public int ItemID { get; set; }
        public int AccountID { get; set; }
    }
}
