/*
 * Maps rows of the Info.Person table for LINQ to SQL, keyed by the RegNo string, with every other
 * column an optional string.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager.Entity.Loan
{
	[Table(Name="Info.Person")]
	public class Person
	{
		/// <summary>
		/// As the only primary key, RegNo identifies each row and is capped at 20 characters; LINQ
		/// to SQL needs it to track changes to a loaded Person.
		/// </summary>
		[Column(Name="RegNo", DbType="NVarChar(20) NOT NULL ", IsPrimaryKey=true)]
		public string RegNo { get; set; }

		[Column(Name="FirstName", DbType="NVarChar(200) NULL ")]
		public string FirstName { get; set; }

		[Column(Name="LastName", DbType="NVarChar(200) NULL ")]
		public string LastName { get; set; }

		[Column(Name="FamilyName", DbType="NVarChar(200) NULL ")]
		public string FamilyName { get; set; }

		/// <summary>
		/// Gender holds at most two characters, and Phone1 and Phone2 at most 20 each.
		/// </summary>
		[Column(Name="Gender", DbType="NVarChar(2) NULL ")]
		public string Gender { get; set; }

		[Column(Name="Address", DbType="NVarChar(1000) NULL ")]
		public string Address { get; set; }

		[Column(Name="Phone1", DbType="NVarChar(20) NULL ")]
		public string Phone1 { get; set; }

		[Column(Name="Phone2", DbType="NVarChar(20) NULL ")]
		public string Phone2 { get; set; }
	}
}
