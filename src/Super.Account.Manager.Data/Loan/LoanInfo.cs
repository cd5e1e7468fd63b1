/*
 * Flat view of one loan, covering its bill figures, goods, rate and term settings, status and
 * borrower, with a payment history list. It holds no logic of its own.
 */
using System;
using System.Collections.Generic;

namespace Super.Account.Manager.Data.Loan
{
	public partial class LoanInfo
	{
		public int BillHdrId { get; set; }
		public string BillNo { get; set; }
		public DateTime BillDate { get; set; }
		public decimal BillMoney { get; set; }
		public decimal Cost { get; set; }
		public decimal GiveAmount { get; set; }
		public decimal GiveBillMoney { get; set; }
		public decimal GiveBillMoneyLoss { get; set; }
		public int GoodsGroupId { get; set; }
		public string GoodsGroupName { get; set; }
		public string GoodsName { get; set; }
		public DateTime StartDate { get; set; }
		public DateTime EndDate { get; set; }
		public DateTime FirstEndDate { get; set; }
		public decimal LoanAmount { get; set; }
		public decimal MonthRate { get; set; }
		public int LoanDay { get; set; }
		public int GoodsQty { get; set; }
		public decimal GoodsStandart { get; set; }
		public decimal GoodsWeight { get; set; }
		public string LoanStatus { get; set; }
		public string OtherPersonName { get; set; }
		public string OtherPersonRegNo { get; set; }
		/// <summary>
		/// CalcType and RateCalcType are free strings here, not the RateCalcType enum.
		/// </summary>
		public string CalcType { get; set; }
		public string RateCalcType { get; set; }
		public int WaitDay { get; set; }
		public string GoodsLocation { get; set; }
		/// <summary>
		/// Borrower here is the flat BorrowerInfo record, not the Borrower entity.
		/// </summary>
		public BorrowerInfo Borrower { get; set; }
		/// <summary>
		/// PaymentHistory starts null, so readers should allow for a loan with no list assigned.
		/// </summary>
		public List<PaymentHistory> PaymentHistory { get; set; }
	}
}
