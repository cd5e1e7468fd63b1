/*
 * Maps Loan.InterestConfig rows, interest tiers that hold a starting amount, a month/day range, an
 * interval and its type, monthly and daily interest, a goods group, parts, a percent, a note, a
 * status and audit fields. LINQ to SQL builds instances through the parameterless constructor. The
 * second constructor builds a new row from the settings screen's InterestConfigData by copying
 * tier values from its Config and audit fields from the data object itself. InterestConfigID is
 * not copied, so it stays 0 until the database assigns it on insert.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Loan.InterestConfig")]
	public partial class InterestConfig
	{
		[Column(Name="InterestConfigID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int InterestConfigID { get; set; }

		[Column(Name="BeginAmount", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal BeginAmount { get; set; }

		[Column(Name="StartMonth", DbType="Int NOT NULL", CanBeNull=false)]
		public int StartMonth { get; set; }

		[Column(Name="StartDay", DbType="Int NOT NULL", CanBeNull=false)]
		public int StartDay { get; set; }

		[Column(Name="EndMonth", DbType="Int NOT NULL", CanBeNull=false)]
		public int EndMonth { get; set; }

		[Column(Name="EndDay", DbType="Int NOT NULL", CanBeNull=false)]
		public int EndDay { get; set; }

		[Column(Name="Interval", DbType="Int NOT NULL", CanBeNull=false)]
		public int Interval { get; set; }

		[Column(Name="IntervalType", DbType="NVarChar(30)")]
		public string IntervalType { get; set; }

		[Column(Name="InterestMonth", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal InterestMonth { get; set; }

		/// <summary>
		/// InterestDay and Percent keep four decimal places, while InterestMonth keeps two, so a
		/// daily rate such as 0.0333 survives a save but the same value stored as InterestMonth
		/// would come back as 0.03.
		/// </summary>
		[Column(Name="InterestDay", DbType="Decimal(18,4) NOT NULL", CanBeNull=false)]
		public decimal InterestDay { get; set; }

		[Column(Name="CreatedBy", DbType="Int NOT NULL", CanBeNull=false)]
		public int CreatedBy { get; set; }

		[Column(Name="CreatedDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime CreatedDate { get; set; }

		[Column(Name="ModifiedBy", DbType="Int NOT NULL", CanBeNull=false)]
		public int ModifiedBy { get; set; }

		[Column(Name="ModifiedDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime ModifiedDate { get; set; }

		/// <summary>
		/// LINQ to SQL needs this constructor to create objects when it reads rows.
		/// </summary>
		public InterestConfig() { }

		/// <summary>A tier as the settings screen gives it: the values of its Config, the audit fields of the row.</summary>
		public InterestConfig(Super.Account.Manager.Data.Loan.InterestConfigData data)
		{
			BeginAmount = data.Config.BeginAmount;
			StartMonth = data.Config.StartMonth;
			StartDay = data.Config.StartDay;
			EndMonth = data.Config.EndMonth;
			EndDay = data.Config.EndDay;
			Interval = data.Config.Interval;
			IntervalType = data.Config.IntervalType;
			InterestMonth = data.Config.InterestMonth;
			InterestDay = data.Config.InterestDay;
			CreatedBy = data.CreatedBy;
			CreatedDate = data.CreatedDate;
			ModifiedBy = data.ModifiedBy;
			ModifiedDate = data.ModifiedDate;
			GoodsGroupID = data.Config.GoodsGroupID;
			Parts = data.Config.Parts;
			Percent = data.Config.Percent;
			Note = data.Config.Note;
			Status = data.Config.Status;
		}

		/// <summary>
		/// These columns are declared after the constructors but are mapped like the ones above, so
		/// they load and save with the row.
		/// </summary>
		[Column(Name="GoodsGroupID", DbType="Int NOT NULL", CanBeNull=false)]
		public int GoodsGroupID { get; set; }

		[Column(Name="Parts", DbType="Decimal(24,2) NOT NULL", CanBeNull=false)]
		public decimal Parts { get; set; }

		[Column(Name="Percent", DbType="Decimal(18,4) NOT NULL", CanBeNull=false)]
		public decimal Percent { get; set; }

		[Column(Name="Note", DbType="NVarChar(500)")]
		public string Note { get; set; }

		[Column(Name="Status", DbType="Int NOT NULL", CanBeNull=false)]
		public int Status { get; set; }
	}
}
