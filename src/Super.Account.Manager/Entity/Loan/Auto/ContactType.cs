/*
 * Maps Loan.ContactType rows for LINQ to SQL as lookup entries with a name and a ViewOrder value.
 */
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Loan.Auto
{
  [Table(Name = "Loan.ContactType")]
  public class ContactType
  {
    /// <summary>
    /// The key is a caller-supplied string stored in the ContactType column.
    /// </summary>
    [Column(Name = "ContactType", AutoSync = AutoSync.OnInsert, DbType = "NVarChar(50)", IsPrimaryKey = true)]
    public string ContactTypeId
    {
      get;
      set;
    }

    [Column(Name = "Name", DbType = "NVarChar(50)  NOT NULL", CanBeNull = false)]
    public string Name
    {
      get;
      set;
    }

    [Column(Name = "ViewOrder", DbType = "Int NOT NULL", CanBeNull = false)]
    public int ViewOrder
    {
      get;
      set;
    }
  }
}
