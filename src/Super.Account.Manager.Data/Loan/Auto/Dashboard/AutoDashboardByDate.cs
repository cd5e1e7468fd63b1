/*
 * LINQ to SQL fills each property from the column named in its Column attribute. Every column here
 * is NOT NULL and maps to a non-nullable value type, so no row field is ever null.
 */
using System;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Data.Loan.Auto.Dashboard
{
	/// <summary>
	/// Row of dbo.DashboardPaymentByDate: installment payments due and paid, per date.
	/// </summary>
	public partial class AutoDashboardByDate
	{
		[Column(Name="PaymentDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime PaymentDate { get; set; }

		[Column(Name="LoanCount", DbType="Int NOT NULL", CanBeNull=false)]
		public int LoanCount { get; set; }

		[Column(Name="MustTotalAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal MustTotalAmount { get; set; }

		[Column(Name="PaidCount", DbType="Int NOT NULL", CanBeNull=false)]
		public int PaidCount { get; set; }

		/// <summary>
		/// PaidAmount has the same Decimal(24,2) type as MustTotalAmount, so the two compare
		/// directly, as in 500.00 paid against 800.00 due.
		/// </summary>
		[Column(Name="PaidAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal PaidAmount { get; set; }
	}
}
