/*
 * Maps Cash.InventoryDtl rows, the item lines of an invoice. Each line holds an item, a keeper, a
 * quantity, unit prices, a cost and totals both with and without VAT, plus audit fields. A line
 * carries both InvoiceID and InvoiceMapID, the column names CashInvoiceHeader uses for its key and
 * its map link; nothing here makes the two agree.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Cash.InventoryDtl")]
	public partial class InventoryDtl
	{
		[Column(Name="InventoryDtlID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int InventoryDtlID { get; set; }

		[Column(Name="InvoiceID", DbType="Int NOT NULL", CanBeNull=false)]
		public int InvoiceID { get; set; }

		[Column(Name="InvoiceMapID", DbType="Int NOT NULL", CanBeNull=false)]
		public int InvoiceMapID { get; set; }

		[Column(Name="ItemID", DbType="Int NOT NULL", CanBeNull=false)]
		public int ItemID { get; set; }

		[Column(Name="KeeperID", DbType="Int NOT NULL", CanBeNull=false)]
		public int KeeperID { get; set; }

		/// <summary>
		/// Quantity and prices are stored independently, and this class does not compute
		/// TotalAmount or TotalAmountNonVat from them.
		/// </summary>
		[Column(Name="Qty", DbType="Decimal(18,2) NOT NULL", CanBeNull=false)]
		public decimal Qty { get; set; }

		[Column(Name="UnitPrice", DbType="Decimal(18,2) NOT NULL", CanBeNull=false)]
		public decimal UnitPrice { get; set; }

		[Column(Name="UnitPriceNonVat", DbType="Decimal(18,2) NOT NULL", CanBeNull=false)]
		public decimal UnitPriceNonVat { get; set; }

		/// <summary>
		/// Cost is a separate column from the unit prices, and nothing here derives one from the
		/// other.
		/// </summary>
		[Column(Name="Cost", DbType="Decimal(18,2) NOT NULL", CanBeNull=false)]
		public decimal Cost { get; set; }

		[Column(Name="TotalAmount", DbType="Decimal(18,2) NOT NULL", CanBeNull=false)]
		public decimal TotalAmount { get; set; }

		[Column(Name="TotalAmountNonVat", DbType="Decimal(18,2) NOT NULL", CanBeNull=false)]
		public decimal TotalAmountNonVat { get; set; }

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
