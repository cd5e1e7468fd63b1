/*
 * Maps one Info.Keeper row for LINQ to SQL: a generated KeeperID and an optional Name of up to 150
 * characters.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Info.Keeper")]
	public partial class Keeper
	{
		[Column(Name="KeeperID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int KeeperID { get; set; }

		[Column(Name="Name", DbType="NVarChar(150)")]
		public string Name { get; set; }
	}
}
