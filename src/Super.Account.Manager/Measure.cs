/*
 * Maps one Info.Measure row for LINQ to SQL: a generated MeasureID and an optional Name of up to
 * 75 characters.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Info.Measure")]
	public partial class Measure
	{
		[Column(Name="MeasureID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int MeasureID { get; set; }

		[Column(Name="Name", DbType="NVarChar(75)")]
		public string Name { get; set; }
	}
}
