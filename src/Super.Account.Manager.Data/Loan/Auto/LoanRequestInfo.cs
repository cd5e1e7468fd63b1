/*
 * Bundles the entities that make up one loan request into one object. The list properties are not
 * initialized here, so each stays null until code assigns it.
 */
using System;
using System.Collections.Generic;
using Super.Account.Manager.Entity.Loan.Auto;

namespace Super.Account.Manager.Data.Loan.Auto
{
	public class LoanRequestInfo
	{
		public BillHdr BillHdr { get; set; }
		public Borrower Borrower { get; set; }
		public BillHdrRequest BillHdrRequest { get; set; }
		public List<BillHdrContact> BillHdrContacts { get; set; }
		public BorrowerPicture BorrowerPicture { get; set; }
		public BillContract BillContract { get; set; }
		public List<BillCar> BillCars { get; set; }
		public List<BillAsset> BillAssets { get; set; }
		public List<PaymentSchedule> PaymentSchedules { get; set; }
		public DateTime StartDate { get; set; }
		public DateTime FinishDate { get; set; }
	}
}
