/*
 * Maps rows of the Loan.Color table to objects for LINQ to SQL, with one property per column and
 * audit columns recording who created and last changed each row and when.
 */
using System;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Loan.Auto
{
  [Table(Name = "Loan.Color")]
  public class AutoColor
  {
    /// <summary>
    /// The key is not marked database-generated, so the caller supplies Id on insert;
    /// AutoSync.OnInsert then reloads it from the row after the insert.
    /// </summary>
    [Column(Name = "Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL", IsPrimaryKey = true)]
    public int Id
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

    [Column(Name = "CreatedBy", DbType = "Int NOT NULL", CanBeNull = false)]
    public int CreatedBy
    {
      get;
      set;
    }

    [Column(Name = "CreatedDate", DbType = "Datetime  NOT NULL", CanBeNull = false)]
    public DateTime CreatedDate
    {
      get;
      set;
    }

    [Column(Name = "ModifiedBy", DbType = "Int NOT  NULL", CanBeNull = false)]
    public int ModifiedBy
    {
      get;
      set;
    }

    [Column(Name = "ModifiedDate", DbType = "DateTime NOT NULL", CanBeNull = false)]
    public DateTime ModifiedDate
    {
      get;
      set;
    }
  }
}
