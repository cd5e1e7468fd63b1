/*
 * LINQ to SQL mapping for one row of the System.ArchiveUserLog table, recording a user, when the
 * entry was logged, a server time text and a log type.
 */
using System;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Loan;

[Table(Name = "System.ArchiveUserLog")]
public class ArchiveUserLog
{
	/// <summary>
	/// No IsDbGenerated is set, so the caller must supply a unique key before inserting.
	/// </summary>
	[Column(Name = "UserLogId", IsPrimaryKey = true)]
	public long UserLogId { get; set; }

	[Column(Name = "UserId", DbType = "Int NOT NULL ", CanBeNull = false)]
	public int UserId { get; set; }

	/// <summary>
	/// Date column keeps only the calendar day; the full timestamp goes in LogDateTime.
	/// </summary>
	[Column(Name = "LogDate", DbType = "Date NOT NULL ", CanBeNull = false)]
	public DateTime LogDate { get; set; }

	[Column(Name = "LogDateTime", DbType = "DateTime NOT NULL ", CanBeNull = false)]
	public DateTime LogDateTime { get; set; }

	/// <summary>
	/// Both text columns hold at most 50 characters and reject NULL.
	/// </summary>
	[Column(Name = "TimeServer", DbType = "NVarChar(50)  NOT NULL", CanBeNull = false)]
	public string TimeServer { get; set; }

	[Column(Name = "LogType", DbType = "NVarChar(50)  NOT NULL", CanBeNull = false)]
	public string LogType { get; set; }
}
