/*
 * Maps rows of the Loan.BillHdrContact table for LINQ to SQL, where each row holds one contact's
 * name, type, phone and status tied to a request id, plus audit columns. EntityStatus has no
 * column attribute, so it lives only in memory and is never read from or written to the table.
 */
using System;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Loan.Auto
{
  [Table(Name = "Loan.BillHdrContact")]
  public class BillHdrContact
  {
    /// <summary>
    /// IDENTITY key: leave it 0 when inserting; after SubmitChanges the value the database assigned
    /// is copied back into this property.
    /// </summary>
    [Column(Name = "BillHdrContactID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
    public int BillHdrContactID
    {
      get;
      set;
    }

    [Column(Name = "HdrRequestId", DbType = "Int  NOT NULL", CanBeNull = false)]
    public int HdrRequestId
    {
      get;
      set;
    }

    [Column(Name = "ContactName", DbType = "NVarChar(50)  NOT NULL", CanBeNull = false)]
    public string ContactName
    {
      get;
      set;
    }

    [Column(Name = "ContactType", DbType = "NVarChar(50)  NOT NULL", CanBeNull = false)]
    public string ContactType
    {
      get;
      set;
    }

    [Column(Name = "ContactPhone", DbType = "NVarChar(100)  NOT NULL", CanBeNull = false)]
    public string ContactPhone
    {
      get;
      set;
    }

    [Column(Name = "Status", DbType = "NVarChar(50)  NOT NULL", CanBeNull = false)]
    public string Status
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

    /// <summary>
    /// A default DateTime (year 1) lies below the SQL Server datetime minimum of 1753, so this must
    /// be set before an insert.
    /// </summary>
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

    public string EntityStatus
    {
      get;
      set;
    }
  }
}
