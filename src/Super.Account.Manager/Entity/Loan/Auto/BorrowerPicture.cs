/*
 * Maps Loan.BorrowerPicture rows for LINQ to SQL, storing one picture's raw bytes per row against
 * a request id.
 */
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Loan.Auto
{
  [Table(Name = "Loan.BorrowerPicture")]
  public class BorrowerPicture
  {
    [Column(Name = "BorrowerPictureID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
    public int BorrowerPictureID
    {
      get;
      set;
    }

    [Column(Name = "RequestId", DbType = "Int  NOT NULL", CanBeNull = false)]
    public int RequestId
    {
      get;
      set;
    }

    /// <summary>
    /// Not delay-loaded, so every query for this entity reads the whole image into memory.
    /// </summary>
    [Column(Name = "Picture", DbType = "VARBINARY(MAX)  NOT NULL", CanBeNull = false)]
    public byte[] Picture
    {
      get;
      set;
    }
  }
}
