/*
 * LINQ to SQL mapping of System.AccountGroup. AccountGroupID is an identity key that the database
 * generates and that AutoSync copies back after an insert.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="System.AccountGroup")]
	public partial class AccountGroup
	{
		[Column(Name="AccountGroupID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int AccountGroupID { get; set; }

		[Column(Name="Name", DbType="NVarChar(150)")]
		public string Name { get; set; }
	}
}
