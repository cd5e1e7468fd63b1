/*
 * Maps one Loan.LateChargeConfig row for LINQ to SQL: a generated key, a day count and an int
 * status. Both Days and Status are required, and the class adds no rules of its own.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Loan.LateChargeConfig")]
	public partial class LateChargeConfig
	{
		[Column(Name="LateChargeConfigID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int LateChargeConfigID { get; set; }

		[Column(Name="Days", DbType="Int NOT NULL", CanBeNull=false)]
		public int Days { get; set; }

		[Column(Name="Status", DbType="Int NOT NULL", CanBeNull=false)]
		public int Status { get; set; }
	}
}
