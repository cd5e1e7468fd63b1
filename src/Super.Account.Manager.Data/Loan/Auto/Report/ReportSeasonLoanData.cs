/*
 * LINQ to SQL fills each property from the column named in its Column attribute. GoodsGroupName is
 * the only column that may be null; every count and Decimal(24,2) amount is declared NOT NULL and
 * maps to a non-nullable type.
 */
using System;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Data.Loan.Auto.Report
{
	/// <summary>
	/// Row of dbo.ReportSeasonLoanInfo(@ReportDate): the loans of the season (quarter) that holds the date, per goods group.
	/// </summary>
	public partial class ReportSeasonLoanData
	{
		[Column(Name="GoodsGroupID", DbType="Int NOT NULL", CanBeNull=false)]
		public int GoodsGroupID { get; set; }

		[Column(Name="GoodsGroupName", DbType="NVarChar(150)")]
		public string GoodsGroupName { get; set; }

		[Column(Name="LoanCount", DbType="Int NOT NULL", CanBeNull=false)]
		public int LoanCount { get; set; }

		[Column(Name="LoanAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal LoanAmount { get; set; }

		/// <summary>
		/// BalanceAmount is a column of its own; this class derives nothing from LoanAmount or any
		/// other field.
		/// </summary>
		[Column(Name="BalanceAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal BalanceAmount { get; set; }

		[Column(Name="InterestAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal InterestAmount { get; set; }

		/// <summary>
		/// OverdueCount and OverdueAmount arrive as separate columns and are not checked against
		/// each other here.
		/// </summary>
		[Column(Name="OverdueCount", DbType="Int NOT NULL", CanBeNull=false)]
		public int OverdueCount { get; set; }

		[Column(Name="OverdueAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal OverdueAmount { get; set; }
	}
}
