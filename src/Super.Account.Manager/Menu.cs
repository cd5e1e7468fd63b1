/*
 * Maps one System.Menu row for LINQ to SQL: a generated MenuID and an optional Name of up to 150
 * characters.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="System.Menu")]
	public partial class Menu
	{
		[Column(Name="MenuID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int MenuID { get; set; }

		[Column(Name="Name", DbType="NVarChar(150)")]
		public string Name { get; set; }
	}
}
