/*
 * Maps Loan.AgreementMap rows that tie a BillHdrID to an int status. The identity key is generated
 * by the database and read back after an insert.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Loan.AgreementMap")]
	public partial class AgreementMap
	{
		[Column(Name="AgreementMapID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int AgreementMapID { get; set; }

		[Column(Name="BillHdrID", DbType="Int NOT NULL", CanBeNull=false)]
		public int BillHdrID { get; set; }

		[Column(Name="Status", DbType="Int NOT NULL", CanBeNull=false)]
		public int Status { get; set; }
	}
}
