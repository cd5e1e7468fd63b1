/*
 * Maps one row of the Loan.BillGoods table for LINQ to SQL. Each property with a Column attribute
 * is read from and written to the named column, while the last two properties exist only in
 * memory. BillHdrID, GoodsGroupID and GoodsID are plain integer columns, and no association
 * attributes link them to other entities.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;

namespace Super.Account.Manager.Entity.Loan
{
	[Table(Name="Loan.BillGoods")]
	public class BillGoods
	{
		/// <summary>
		/// The database assigns this identity value on insert, and AutoSync.OnInsert makes LINQ to
		/// SQL copy it back into the property after SubmitChanges, so a new instance reads 0 until
		/// then.
		/// </summary>
		[Column(Name="BillGoodsID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int BillGoodsID { get; set; }

		[Column(Name="BillHdrID", DbType="Int NOT NULL ", CanBeNull=false)]
		public int BillHdrID { get; set; }

		[Column(Name="GoodsGroupID", DbType="Int NOT NULL", CanBeNull=false)]
		public int GoodsGroupID { get; set; }

		[Column(Name="GoodsName", DbType="NVarChar(3000)  NOT NULL", CanBeNull=false)]
		public string GoodsName { get; set; }

		/// <summary>
		/// Decimal(6,2) allows four digits before the point and two after, up to 9999.99;
		/// GoodsWeight and GoodsQty use the same scale.
		/// </summary>
		[Column(Name="GoodsStandart", DbType="Decimal(6,2)  NULL", CanBeNull=false)]
		public decimal GoodsStandart { get; set; }

		[Column(Name="GoodsWeight", DbType="Decimal(6,2)  NULL", CanBeNull=false)]
		public decimal GoodsWeight { get; set; }

		[Column(Name="GoodsQty", DbType="Decimal(6,2)  NULL", CanBeNull=false)]
		public decimal GoodsQty { get; set; }

		/// <summary>
		/// Money columns use Decimal(24,2), keeping two decimal places.
		/// </summary>
		[Column(Name="Cost", DbType="Decimal(24,2)  NULL", CanBeNull=false)]
		public decimal Cost { get; set; }

		[Column(Name="GoodsID", DbType="Int NOT NULL", CanBeNull=false)]
		public int GoodsID { get; set; }

		/// <summary>
		/// NVarChar(10) caps this at 10 characters; SaleStatus has the same limit.
		/// </summary>
		[Column(Name="Status", DbType="NVarChar(10)  NOT NULL", CanBeNull=false)]
		public string Status { get; set; }

		/// <summary>
		/// The sale columns from here through SoldGiveAmount are nullable, so an item can be stored
		/// with no sale recorded, and each property is null when its column holds NULL.
		/// </summary>
		[Column(Name="SalePrice", DbType="Decimal(24,2)  NULL", CanBeNull=true)]
		public decimal? SalePrice { get; set; }

		[Column(Name="SoldPrice", DbType="Decimal(24,2)  NULL", CanBeNull=true)]
		public decimal? SoldPrice { get; set; }

		[Column(Name="SoldBy", DbType="Int NULL", CanBeNull=true)]
		public int? SoldBy { get; set; }

		[Column(Name="SoldDate", DbType="DateTime NULL", CanBeNull=true)]
		public DateTime? SoldDate { get; set; }

		[Column(Name="SoldProfitAmount", DbType="Decimal(24,2)  NULL", CanBeNull=true)]
		public decimal? SoldProfitAmount { get; set; }

		[Column(Name="SoldGiveAmount", DbType="Decimal(24,2)  NULL", CanBeNull=true)]
		public decimal? SoldGiveAmount { get; set; }

		[Column(Name="SaleStatus", DbType="NVarChar(10)  NOT NULL", CanBeNull=false)]
		public string SaleStatus { get; set; }

		/// <summary>
		/// With no Column attribute, LINQ to SQL neither loads nor saves this list or IsSelected,
		/// so the code that uses them must fill them itself.
		/// </summary>
		public List<BillGoodsDetailValue> DetailValues { get; set; }
		public bool IsSelected { get; set; }
	}
}
