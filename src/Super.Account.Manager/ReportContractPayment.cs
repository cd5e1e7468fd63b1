/*
 * Maps one Loan.ReportContractPayment row: a generated key and the required int BillHdrID, with no
 * association to a bill type declared.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Loan.ReportContractPayment")]
	public partial class ReportContractPayment
	{
		[Column(Name="ReportContractPaymentID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ReportContractPaymentID { get; set; }

		[Column(Name="BillHdrID", DbType="Int NOT NULL", CanBeNull=false)]
		public int BillHdrID { get; set; }
	}
}
