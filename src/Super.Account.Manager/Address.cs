/*
 * Maps Loan.Address with only its identity key, which the database sets on insert.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Loan.Address")]
	public partial class Address
	{
		[Column(Name="AddressId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int AddressId { get; set; }
	}
}
