/*
 * Maps Loan.Lookup rows for LINQ to SQL as code, type, name and sequence values.
 */
using System.Linq;

namespace Super.Account.Manager.Entity.Loan
{
    using System.Data.Linq.Mapping;
    [Table(Name = "Loan.Lookup")]
    public class Lookup
    {
        /// <summary>
        /// No member is marked IsPrimaryKey, so LINQ to SQL treats fetched objects as read-only and
        /// cannot update or delete them through SubmitChanges.
        /// </summary>
        [Column(Name = "LookupCode")]
        public string LookupCode
        {
            get;
            set;
        }

        [Column(Name = "LookupType")]
        public string LookupType
        {
            get;
            set;
        }

        [Column(Name = "LookupName")]
        public string LookupName
        {
            get;
            set;
        }

        [Column(Name = "Sequence")]
        public int Sequence
        {
            get;
            set;
        }
    }
}
