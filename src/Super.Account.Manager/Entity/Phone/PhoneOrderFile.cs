/*
 * LINQ to SQL mapping for the Phone.OrderFile table, storing one file's bytes and name against an
 * order and order-list id, plus who created it and when.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Phone;

[Table(Name = "Phone.OrderFile")]
public class PhoneOrderFile
{
	/// <summary>
	/// Identity column: the database assigns the value on insert, and AutoSync.OnInsert copies it
	/// back into this property after SubmitChanges.
	/// </summary>
	[Column(Name = "OrderFileID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
	public int OrderFileID { get; set; }

	[Column(Name = "OrderID", DbType = "Int NOT NULL", CanBeNull = false)]
	public int OrderID { get; set; }

	[Column(Name = "OrderListID", DbType = "Int NOT NULL", CanBeNull = false)]
	public int OrderListID { get; set; }

	[Column(Name = "FileName", DbType = "NVarChar(75) NOT NULL", CanBeNull = false)]
	public string FileName { get; set; }

	/// <summary>
	/// Whole file content as Varbinary(MAX), required non-null.
	/// </summary>
	[Column(Name = "Data", DbType = "Varbinary(MAX) NOT NULL", CanBeNull = false)]
	public byte[] Data { get; set; }

	[Column(Name = "CreatedBy", DbType = "Int NOT NULL", CanBeNull = false)]
	public int CreatedBy { get; set; }

	[Column(Name = "CreatedDate", DbType = "DateTime NOT NULL", CanBeNull = false)]
	public DateTime CreatedDate { get; set; }

	/// <summary>
	/// FilePath and Status have no Column attribute, so they are neither saved to nor loaded from
	/// the table.
	/// </summary>
	public string FilePath { get; set; }

	public string Status { get; set; }
}
