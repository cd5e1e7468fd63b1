/*
 * Maps Loan.Borrower rows through LINQ to SQL: one row per borrower holding a registration number,
 * names, contacts, loan counters, first and last loan dates, audit fields and an integer status.
 * Every property is a plain auto-property bound by a Column attribute. The counters and dates are
 * stored values, and nothing here recomputes them from the loans. The two address links are
 * nullable, the only optional numeric columns.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Super.Account.Manager
{
	[Table(Name="Loan.Borrower")]
	public partial class Borrower
	{
		[Column(Name="BorrowerID", DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int BorrowerID { get; set; }

		/// <summary>
		/// The column is NOT NULL, but the attribute does not set CanBeNull=false, so a null RegNo
		/// passes the mapping and is rejected only by the database on insert.
		/// </summary>
		[Column(Name="RegNo", DbType="NVarChar(20) NOT NULL")]
		public string RegNo { get; set; }

		[Column(Name="Name", DbType="NVarChar(200)")]
		public string Name { get; set; }

		[Column(Name="LastName", DbType="NVarChar(200)")]
		public string LastName { get; set; }

		[Column(Name="FamilyName", DbType="NVarChar(200)")]
		public string FamilyName { get; set; }

		[Column(Name="Address", DbType="NVarChar(1000)")]
		public string Address { get; set; }

		[Column(Name="Phone1", DbType="NVarChar(20)")]
		public string Phone1 { get; set; }

		[Column(Name="Phone2", DbType="NVarChar(20)")]
		public string Phone2 { get; set; }

		[Column(Name="ContactPerson", DbType="NVarChar(200)")]
		public string ContactPerson { get; set; }

		[Column(Name="ContactPhone", DbType="NVarChar(50)")]
		public string ContactPhone { get; set; }

		[Column(Name="BeforeLoanCount", DbType="Int NOT NULL", CanBeNull=false)]
		public int BeforeLoanCount { get; set; }

		/// <summary>
		/// IsActiveLoan is an int rather than a bool, so it can hold values other than 0 and 1.
		/// </summary>
		[Column(Name="IsActiveLoan", DbType="Int NOT NULL", CanBeNull=false)]
		public int IsActiveLoan { get; set; }

		[Column(Name="OverdueLoanCount", DbType="Int NOT NULL", CanBeNull=false)]
		public int OverdueLoanCount { get; set; }

		[Column(Name="DeadLoanCount", DbType="Int NOT NULL", CanBeNull=false)]
		public int DeadLoanCount { get; set; }

		/// <summary>
		/// Both loan dates are required, so a borrower row needs real dates even before any loan
		/// exists; an unset DateTime is outside SQL datetime's range and fails on save.
		/// </summary>
		[Column(Name="FirstLoanDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime FirstLoanDate { get; set; }

		[Column(Name="LastLoanDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime LastLoanDate { get; set; }

		[Column(Name="CreatedBy", DbType="Int NOT NULL", CanBeNull=false)]
		public int CreatedBy { get; set; }

		[Column(Name="CreatedDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime CreatedDate { get; set; }

		[Column(Name="ModifiedBy", DbType="Int NOT NULL", CanBeNull=false)]
		public int ModifiedBy { get; set; }

		[Column(Name="ModifiedDate", DbType="DateTime NOT NULL", CanBeNull=false)]
		public DateTime ModifiedDate { get; set; }

		[Column(Name="Status", DbType="Int NOT NULL", CanBeNull=false)]
		public int Status { get; set; }

		/// <summary>
		/// Nullable ints let a borrower have no current or street address row; null is stored as
		/// SQL NULL.
		/// </summary>
		[Column(Name="CurrentAddressID", DbType="Int")]
		public int? CurrentAddressID { get; set; }

		[Column(Name="StreetAddressID", DbType="Int")]
		public int? StreetAddressID { get; set; }
	}
}
