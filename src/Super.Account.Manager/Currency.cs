/*
 * Maps Info.Currency rows: an identity key, an optional code and name, and a required
 * one-character IsLocal flag.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Info.Currency")]
	public partial class Currency
	{
		[Column(Name="CurrencyID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int CurrencyID { get; set; }

		[Column(Name="Code", DbType="NVarChar(10)")]
		public string Code { get; set; }

		[Column(Name="Name", DbType="NVarChar(75)")]
		public string Name { get; set; }

		/// <summary>
		/// The flag is a char, not a bool, and this class does not limit which characters it may
		/// hold.
		/// </summary>
		[Column(Name="IsLocal", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public char IsLocal { get; set; }
	}
}
