/*
 * Maps one System.InvoiceNumber row: a string InvID with a year and month period, an optional
 * Prefix and the int columns Start and Last. All are plain columns with no logic.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="System.InvoiceNumber")]
	public partial class InvoiceNumber
	{
		[Column(Name="InvoiceID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int InvoiceID { get; set; }

		[Column(Name="InvID", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string InvID { get; set; }

		[Column(Name="PeriodYear", DbType="Int NOT NULL", CanBeNull=false)]
		public int PeriodYear { get; set; }

		[Column(Name="PeriodMonth", DbType="Int NOT NULL", CanBeNull=false)]
		public int PeriodMonth { get; set; }

		/// <summary>
		/// The only nullable column here; a missing prefix reads back as null, not as an empty
		/// string.
		/// </summary>
		[Column(Name="Prefix", DbType="NVarChar(30)")]
		public string Prefix { get; set; }

		[Column(Name="Start", DbType="Int NOT NULL", CanBeNull=false)]
		public int Start { get; set; }

		[Column(Name="Last", DbType="Int NOT NULL", CanBeNull=false)]
		public int Last { get; set; }
	}
}
