/*
 * Maps one Cash.InvoiceMap row for LINQ to SQL. Its InvoiceMapID has the same name and type as
 * InventoryHdr.InvoiceMapID, but no association links the two, so any join is written in the
 * query.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Cash.InvoiceMap")]
	public partial class InvoiceMap
	{
		/// <summary>
		/// Filled from the identity column after insert, so it is 0 until SubmitChanges runs.
		/// </summary>
		[Column(Name="InvoiceMapID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int InvoiceMapID { get; set; }

		[Column(Name="InvDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime InvDate { get; set; }

		[Column(Name="InvType", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string InvType { get; set; }

		[Column(Name="CreatedBy", DbType="Int NOT NULL", CanBeNull=false)]
		public int CreatedBy { get; set; }

		[Column(Name="CreatedDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime CreatedDate { get; set; }

		[Column(Name="ModifiedBy", DbType="Int NOT NULL", CanBeNull=false)]
		public int ModifiedBy { get; set; }

		[Column(Name="ModifiedDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime ModifiedDate { get; set; }
	}
}
