/*
 * Maps Loan.Bank, with an identity key filled by the database on insert and a nullable name of up
 * to 150 characters.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Loan.Bank")]
	public partial class Bank
	{
		[Column(Name="BankID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int BankID { get; set; }

		[Column(Name="Name", DbType="NVarChar(150)")]
		public string Name { get; set; }
	}
}
