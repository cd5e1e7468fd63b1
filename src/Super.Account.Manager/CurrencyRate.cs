/*
 * Maps Info.CurrencyRate rows, holding one rate for each currency and date.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Info.CurrencyRate")]
	public partial class CurrencyRate
	{
		/// <summary>
		/// The key combines CurrencyID and RateDate, and neither is generated, so the caller sets
		/// both. Because the date's time part is part of the key, two rates on the same day at
		/// different times are separate rows.
		/// </summary>
		[Column(Name="CurrencyID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int CurrencyID { get; set; }

		[Column(Name="RateDate", DbType="DateTime NOT NULL", IsPrimaryKey=true)]
		public DateTime RateDate { get; set; }

		[Column(Name="Rate", DbType="Decimal(18,2) NOT NULL", CanBeNull=false)]
		public decimal Rate { get; set; }
	}
}
