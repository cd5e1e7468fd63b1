/*
 * Maps one Loan.SmsMessage row for LINQ to SQL: when it was sent, an int status, a send count, the
 * free-text columns IsPaid, ConfirmText and Operator, the TranId it belongs to, and who created it
 * and when.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Loan.SmsMessage")]
	public partial class SmsMessage
	{
		[Column(Name="SmsMessageID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int SmsMessageID { get; set; }

		[Column(Name="SentDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime SentDate { get; set; }

		[Column(Name="Status", DbType="Int NOT NULL", CanBeNull=false)]
		public int Status { get; set; }

		[Column(Name="SentCount", DbType="Int NOT NULL", CanBeNull=false)]
		public int SentCount { get; set; }

		/// <summary>
		/// IsPaid is text of up to 10 characters, not a bool, so it holds whatever strings the
		/// writing code stores, or null.
		/// </summary>
		[Column(Name="IsPaid", DbType="NVarChar(10)")]
		public string IsPaid { get; set; }

		[Column(Name="ConfirmText", DbType="NVarChar(100)")]
		public string ConfirmText { get; set; }

		[Column(Name="Operator", DbType="NVarChar(50)")]
		public string Operator { get; set; }

		[Column(Name="TranId", DbType="Int NOT NULL", CanBeNull=false)]
		public int TranId { get; set; }

		[Column(Name="CreatedBy", DbType="Int NOT NULL", CanBeNull=false)]
		public int CreatedBy { get; set; }

		[Column(Name="CreatedDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime CreatedDate { get; set; }
	}
}
