/*
 * Maps Loan.GracePeriod rows: an identity key, a number of days, an optional note and an integer
 * status.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Loan.GracePeriod")]
	public partial class GracePeriod
	{
		[Column(Name="GracePeriodID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int GracePeriodID { get; set; }

		[Column(Name="Days", DbType="Int NOT NULL", CanBeNull=false)]
		public int Days { get; set; }

		[Column(Name="Note", DbType="NVarChar(500)")]
		public string Note { get; set; }

		/// <summary>
		/// Status is a plain int, and this class gives no meaning to its values.
		/// </summary>
		[Column(Name="Status", DbType="Int NOT NULL", CanBeNull=false)]
		public int Status { get; set; }
	}
}
