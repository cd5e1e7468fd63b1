/*
 * LINQ to SQL maps each property to the result column named in its Column attribute. The dates,
 * ids and amounts are NOT NULL value types, while the text columns can come back empty.
 */
using System;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Data.Loan.Auto.Dashboard
{
	/// <summary>
	/// Row of dbo.DashboardLoanListByDate: the loans with an installment due, per date.
	/// </summary>
	public partial class AutoDashboardLoanList
	{
		[Column(Name="PaymentDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime PaymentDate { get; set; }

		[Column(Name="BillHdrID", DbType="Int NOT NULL", CanBeNull=false)]
		public int BillHdrID { get; set; }

		/// <summary>
		/// BillNo, RegisterNo, BorrowerName, Phone and Status are nullable NVarChar columns without
		/// CanBeNull=false, so each may arrive null and readers must allow for that.
		/// </summary>
		[Column(Name="BillNo", DbType="NVarChar(50)")]
		public string BillNo { get; set; }

		[Column(Name="RegisterNo", DbType="NVarChar(20)")]
		public string RegisterNo { get; set; }

		[Column(Name="BorrowerName", DbType="NVarChar(200)")]
		public string BorrowerName { get; set; }

		[Column(Name="Phone", DbType="NVarChar(20)")]
		public string Phone { get; set; }

		[Column(Name="LoanAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal LoanAmount { get; set; }

		[Column(Name="MustTotalAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal MustTotalAmount { get; set; }

		[Column(Name="Status", DbType="NVarChar(30)")]
		public string Status { get; set; }
	}
}
