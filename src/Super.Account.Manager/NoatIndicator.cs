/*
 * Maps one Info.NoatIndicator row: a generated key and three optional text columns, Type, Code and
 * Name. InventoryHdr has a nullable NoatIndicatorID of the same type, but no association is
 * declared between them.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Info.NoatIndicator")]
	public partial class NoatIndicator
	{
		[Column(Name="NoatIndicatorID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int NoatIndicatorID { get; set; }

		[Column(Name="Type", DbType="NVarChar(30)")]
		public string Type { get; set; }

		[Column(Name="Code", DbType="NVarChar(30)")]
		public string Code { get; set; }

		[Column(Name="Name", DbType="NVarChar(500)")]
		public string Name { get; set; }
	}
}
