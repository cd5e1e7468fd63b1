namespace Super.Account.Manager.Data.Enum
{
	/// <summary>
	/// Cash-flow kinds of the day book; a value's name is the OtherTransaction.Type it stands for.
	/// </summary>
	public enum CashFlowType
	{
		Interest,
		Profit,
		Bill,
		BillProfit,
		SoldLot,
		OtherIncome,
		IncreasePayment,
		MoreThanPayment,
		UsedMorePaymentLoan,
		Loan,
		TransferAccount,
		Offset,
		MoreThanPaymentBill,
		WarrantyReturn,
		CutLot,
		AddedLoan,
		OtherOutcome,
		DecreasePayment,
		SelfReserve,
		FinishLot
	}
}
