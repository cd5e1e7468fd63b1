/*
 * Maps rows of the Loan.AutoType table to public fields through LINQ to SQL attributes, pairing a
 * name with creator and modifier ids and timestamps.
 */
using System;
using System.Data.Linq.Mapping;


namespace Super.Account.Manager.Entity.Loan
{
    /// <summary>
    /// The table name differs from the class name, so the mapping depends on this attribute.
    /// </summary>
    [Table(Name = "Loan.AutoType")]
    public class VehicleType
    {
        [Column(Name = "ID")]
        public int Id;

        [Column(Name = "Name")]
        public string Name;

        [Column(Name = "CreatedBy")]
        public int CreatedBy;

        [Column(Name = "CreatedDate")]
        public DateTime CreatedDate;

        [Column(Name = "ModifiedBy")]
        public int ModifiedBy;

        [Column(Name = "ModifiedDate")]
        public DateTime ModifiedDate;
    }
}
