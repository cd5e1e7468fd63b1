/*
 * Maps Loan.GoodsGroup rows, goods categories that carry an average cost, a loan length in days, a
 * monthly rate, a loss rate and audit fields. Groups can form a tree through ParentID.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Loan.GoodsGroup")]
	public partial class GoodsGroup
	{
		[Column(Name="GoodsGroupID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int GoodsGroupID { get; set; }

		[Column(Name="Name", DbType="NVarChar(150)")]
		public string Name { get; set; }

		/// <summary>
		/// A null ParentID makes a group a top-level node; this class does not check for cycles or
		/// missing parents.
		/// </summary>
		[Column(Name="ParentID", DbType="Int")]
		public int? ParentID { get; set; }

		/// <summary>
		/// SortedOrder is text, so ordering by it compares characters: "10" sorts before "9".
		/// </summary>
		[Column(Name="SortedOrder", DbType="NVarChar(75)")]
		public string SortedOrder { get; set; }

		[Column(Name="AvgCost", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal AvgCost { get; set; }

		[Column(Name="LoanDay", DbType="Int NOT NULL", CanBeNull=false)]
		public int LoanDay { get; set; }

		[Column(Name="MonthRate", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal MonthRate { get; set; }

		[Column(Name="LossRate", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal LossRate { get; set; }

		[Column(Name="CreatedBy", DbType="Int NOT NULL", CanBeNull=false)]
		public int CreatedBy { get; set; }

		[Column(Name="CreatedDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime CreatedDate { get; set; }

		[Column(Name="ModifiedBy", DbType="Int NOT NULL", CanBeNull=false)]
		public int ModifiedBy { get; set; }

		[Column(Name="ModifiedDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime ModifiedDate { get; set; }

		/// <summary>
		/// Status has no Column attribute, so LINQ to SQL neither loads it nor saves it. It keeps
		/// only what code sets on the object in memory.
		/// </summary>
		public string Status { get; set; }
	}
}
