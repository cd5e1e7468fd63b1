/*
 * Maps rows of the Loan.BillHdrRequest table for LINQ to SQL, each holding a request number, date,
 * register number, status and transaction id for one BillHdrID, plus audit columns. The ids are
 * plain integers with no mapped associations, so related rows are loaded by separate queries.
 */
using System;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Loan.Auto
{
  [Table(Name = "Loan.BillHdrRequest")]
  public class BillHdrRequest
  {
    /// <summary>
    /// Database-generated IDENTITY key, filled in from the inserted row after SubmitChanges.
    /// </summary>
    [Column(Name = "BillHdrRequestID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
    public int BillHdrRequestID
    {
      get;
      set;
    }

    [Column(Name = "BillHdrID", DbType = "Int  NOT NULL", CanBeNull = false)]
    public int BillHdrID
    {
      get;
      set;
    }

    [Column(Name = "RequestNo", DbType = "NVarChar(50)  NOT NULL", CanBeNull = false)]
    public string RequestNo
    {
      get;
      set;
    }

    [Column(Name = "RequestDate", DbType = "datetime NOT NULL", CanBeNull = false)]
    public DateTime RequestDate
    {
      get;
      set;
    }

    /// <summary>
    /// The column holds at most 12 characters, so longer values are not accepted by the database on
    /// submit.
    /// </summary>
    [Column(Name = "RegisterNo", DbType = "NVarChar(12) NOT NULL", CanBeNull = false)]
    public string RegisterNo
    {
      get;
      set;
    }

    /// <summary>
    /// All string columns here are NOT NULL, so leaving any of them null makes the insert fail at
    /// the database.
    /// </summary>
    [Column(Name = "RequestStatus", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
    public string RequestStatus
    {
      get;
      set;
    }

    [Column(Name = "TranId", DbType = "Int NOT NULL", CanBeNull = false)]
    public int TranId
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
