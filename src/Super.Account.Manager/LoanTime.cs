/*
 * Maps one Loan.LoanTime row: a generated key, a name, an int Value and two interest rates. The
 * month rate keeps two decimals and the day rate keeps four.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Loan.LoanTime")]
	public partial class LoanTime
	{
		[Column(Name="LoanTimeID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int LoanTimeID { get; set; }

		[Column(Name="Name", DbType="NVarChar(75)")]
		public string Name { get; set; }

		[Column(Name="Value", DbType="Int NOT NULL", CanBeNull=false)]
		public int Value { get; set; }

		[Column(Name="InterestMonth", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal InterestMonth { get; set; }

		[Column(Name="InterestDay", DbType="Decimal(18,4) NOT NULL", CanBeNull=false)]
		public decimal InterestDay { get; set; }

		/// <summary>
		/// Has no Column attribute, so LINQ to SQL neither loads nor saves Status; it is null on
		/// every loaded object until code sets it.
		/// </summary>
		public string Status { get; set; }
	}
}
