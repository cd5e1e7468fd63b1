/*
 * Maps Loan.DailyInfoCoin rows: for a given day, a denomination (Coin), a count (Qty) and an
 * amount.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Loan.DailyInfoCoin")]
	public partial class DailyInfoCoin
	{
		[Column(Name="DailyInfoCoinID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int DailyInfoCoinID { get; set; }

		[Column(Name="DailyDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime DailyDate { get; set; }

		[Column(Name="Coin", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal Coin { get; set; }

		[Column(Name="Qty", DbType="Int NOT NULL", CanBeNull=false)]
		public int Qty { get; set; }

		/// <summary>
		/// Amount is stored rather than derived. For Coin 500 and Qty 3 it holds 1500 only if the
		/// writer sets it that way, because nothing here multiplies the two.
		/// </summary>
		[Column(Name="Amount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal Amount { get; set; }
	}
}
