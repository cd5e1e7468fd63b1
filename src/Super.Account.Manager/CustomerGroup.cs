/*
 * Maps Info.CustomerGroup rows: an identity key read back on insert and an optional group name of
 * up to 150 characters.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Info.CustomerGroup")]
	public partial class CustomerGroup
	{
		[Column(Name="CustomerGroupID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int CustomerGroupID { get; set; }

		[Column(Name="Name", DbType="NVarChar(150)")]
		public string Name { get; set; }
	}
}
