/*
 * Records one payment event against a single loan bill inside one ambient transaction. It loads
 * the bill header by ID and builds its history entry before any field changes. It then updates
 * amounts, dates and status in one of three modes: an added loan, a full completion, or an
 * ordinary payment that renews the term. After that it inserts a detail row, ledger-style
 * OtherTransaction rows through SetTransaction, and a PaymentHistory row that may carry the
 * interest expected for the next period. Every row written here shares one tranId. Removed goods
 * are then marked deleted, changes are submitted, and the borrower's summary is recalculated; if
 * no header matches, nothing is written.
 */
using Super.Account.Manager.Common;
using Super.Account.Manager.Data;
using Super.Account.Manager.Data.Loan;
using Super.Account.Manager.Entity.Loan;
using Super.Base.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Transactions;

namespace Super.Account.Manager.BusinessLogic;

public partial class LoanLogic
{
	/// <summary>
	/// isAddedLoan selects the added-loan mode, otherwise paymentRequest.IsCompleted picks
	/// completion over a renewing payment. isBillGive false on completion keeps the collateral loss
	/// charged, and isClosedDay forces ledger dates to the current time. The caller's
	/// paymentRequest can be modified: on a renewing payment its InterestAmount is reduced by
	/// RePaymentAmount.
	/// </summary>
	public static void SetLoanPayment(LoanPaymentRequest paymentRequest, List<BillGoods> removedBillGoods, bool isAddedLoan = false, bool isBillGive = true, bool isClosedDay = false)
	{
		using TransactionScope transactionScope = new TransactionScope();
		// Captured once so every Created/Modified stamp written in this call carries the same
		// instant.
		DateTime now = DateTime.Now;
		AxiomDataContext dc = new AxiomDataContext();
		// Materialised as a list because list[0] is reused later for BillNo and RegisterNo in the
		// transaction notes.
		List<BillHdr> list = dc.BillHdrs.Where((BillHdr p) => p.BillHdrID == paymentRequest.BillHdrID).ToList();
		// With no matching header the method writes nothing, yet still completes the scope, so an
		// unknown ID is a silent no-op.
		if (list.Count > 0)
		{
			// One transaction ID ties together the header history, detail, ledger and
			// payment-history rows produced by this call.
			int tranId = GetNextTranId(dc);
			BillHdr currentBillHdr = list[0];
			// Built before any header field below is changed.
			BillHdrHistories billHdrHistory = GetBillHdrHistoryFromHdr(currentBillHdr);
			// Accumulates the reduction of penalty days: OldLossDay 10 and LossDay 4 add 6. The
			// same delta is stored on the detail row.
			currentBillHdr.DecreaseLossDay += paymentRequest.OldLossDay - paymentRequest.LossDay;
			currentBillHdr.CloseMoney = paymentRequest.CloseMoney;
			currentBillHdr.ContactStatus = -1;
			currentBillHdr.GoodsName = paymentRequest.GoodsName;
			currentBillHdr.Location = paymentRequest.Location;
			// Three exclusive modes follow: added loan, completion, or an ordinary payment that
			// renews the term.
			if (isAddedLoan)
			{
				// When this flag is on, an added loan also settles interest and penalty and
				// restarts the term; otherwise it only raises principal.
				if (Configuration.IsCalcRateAddedLoan)
				{
					currentBillHdr.GiveBillMoney = currentBillHdr.BillMoney;
					currentBillHdr.InterestAmount += paymentRequest.InterestAmount;
					currentBillHdr.LossAmount += paymentRequest.LossAmount;
					currentBillHdr.LoanAmount += paymentRequest.GiveAmount;
					// The new term starts at BillDate plus AddDay and ends LoanDay later. With
					// AddDay 0 and LoanDay 30 the end is 30 days after BillDate, or 29 under the
					// database-name rule below.
					currentBillHdr.BeginDate = paymentRequest.BillDate.AddDays(paymentRequest.AddDay);
					// LastExtendDay drives the expected-interest calculation further down.
					currentBillHdr.LastExtendDay = currentBillHdr.LoanDay;
					currentBillHdr.ExtendCount++;
					if (Configuration.DatabaseName.Contains("Әрчим"))
					{
						currentBillHdr.MonthRate = paymentRequest.MonthRate;
					}
					// The end date before the change is kept, because the alerts below compare the
					// old term's end with today.
					DateTime endDate = currentBillHdr.EndDate;
					currentBillHdr.EndDate = currentBillHdr.BeginDate.Value.AddDays(currentBillHdr.LoanDay);
					if (Configuration.DatabaseName.Contains("Шар зээл"))
					{
						currentBillHdr.EndDate = currentBillHdr.EndDate.AddDays(-1.0);
					}
					DateTime today = DateTime.Today;
					// Year*10000 + Month*100 + Day gives a yyyymmdd integer, so integer order
					// matches calendar order and the time of day is ignored.
					int endDateNumber = endDate.Year * 10000 + endDate.Month * 100 + endDate.Day;
					int todayNumber = today.Year * 10000 + today.Month * 100 + today.Day;
					// An alert is raised only when the old end date is today or later; a term that
					// already ended raises none here.
					if (endDateNumber > todayNumber)
					{
						SetLoanDailyAlert("LoanDailyDateAfterToday_NotEnded", endDate);
					}
					else if (endDateNumber == todayNumber)
					{
						SetLoanDailyAlert("LoanDailyDateToday_NotEnded", endDate);
					}
					AddBillHistory(dc, billHdrHistory, tranId, "ExtraLoadPayment");
				}
				else
				{
					// Without rate calculation the principal grows but dates, interest and status
					// counters stay as they were.
					currentBillHdr.LoanAmount += paymentRequest.GiveAmount;
					AddBillHistory(dc, billHdrHistory, tranId, "AddLoanPayment");
				}
				currentBillHdr.Status = "NotEnded";
			}
			else if (paymentRequest.IsCompleted)
			{
				// Completion path: the loan is closed as of BillDate.
				currentBillHdr.FinishDate = paymentRequest.BillDate;
				currentBillHdr.FinishDay = Super.Base.Util.Tools.DateDiffDay(currentBillHdr.BeginDate.Value, paymentRequest.BillDate);
				// Setting GiveAmount equal to LoanAmount makes the outstanding balance (LoanAmount
				// - GiveAmount) zero.
				currentBillHdr.GiveAmount = currentBillHdr.LoanAmount;
				if (Configuration.IsLossBarimtMoneyWithBillMoney)
				{
					currentBillHdr.GiveBillMoney = currentBillHdr.BillMoney;
				}
				// Minus one is a sentinel that counts as zero in the header totals; the ledger
				// branch further down still receives the raw minus one.
				currentBillHdr.InterestAmount += paymentRequest.InterestAmount != decimal.MinusOne ? paymentRequest.InterestAmount : decimal.Zero;
				currentBillHdr.LossAmount += paymentRequest.LossAmount != decimal.MinusOne ? paymentRequest.LossAmount : decimal.Zero;
				currentBillHdr.OtherPersonName = paymentRequest.OtherPersonName;
				currentBillHdr.OtherPersonRegNo = paymentRequest.OtherPersonRegNo;
				// When collateral is not handed back, the header's BillMoneyLoss is recorded as
				// given; when it is handed back, this is zero.
				currentBillHdr.GiveBillMoneyLoss = (isBillGive ? decimal.Zero : currentBillHdr.BillMoneyLoss);
				currentBillHdr.Status = "Ended";
				DateTime today = DateTime.Today;
				DateTime endDate = currentBillHdr.EndDate;
				int endDateNumber = endDate.Year * 10000 + endDate.Month * 100 + endDate.Day;
				int todayNumber = today.Year * 10000 + today.Month * 100 + today.Day;
				// Same yyyymmdd comparison as above, but with the Ended alert keys.
				if (endDateNumber > todayNumber)
				{
					SetLoanDailyAlert("LoanDailyDateAfterToday_Ended", currentBillHdr.EndDate);
				}
				else if (endDateNumber == todayNumber)
				{
					SetLoanDailyAlert("LoanDailyDateToday_Ended", currentBillHdr.EndDate);
				}
				AddBillHistory(dc, billHdrHistory, tranId, "Ended");
			}
			else
			{
				// Ordinary payment: the term restarts at BillDate plus AddDay, and the status and
				// finish fields are reset in case the bill had been closed.
				DateTime beginDate = paymentRequest.BillDate.AddDays(paymentRequest.AddDay);
				currentBillHdr.Status = "NotEnded";
				currentBillHdr.FinishDate = null;
				currentBillHdr.FinishDay = 0;
				currentBillHdr.GiveAmount += paymentRequest.GiveAmount;
				// A zero or negative deposit in the request leaves the existing GiveBillMoney
				// unchanged.
				if (paymentRequest.GiveBillMoney > decimal.Zero)
				{
					currentBillHdr.GiveBillMoney = paymentRequest.GiveBillMoney;
				}
				currentBillHdr.RePaymentAmount += paymentRequest.RePaymentAmount;
				// A repayment is deducted from the request's interest before the header, detail
				// row and history use it: interest 100 with repayment 30 leaves 70.
				if (paymentRequest.RePaymentAmount > decimal.Zero)
				{
					paymentRequest.InterestAmount -= paymentRequest.RePaymentAmount;
				}
				currentBillHdr.InterestAmount += paymentRequest.InterestAmount != decimal.MinusOne ? paymentRequest.InterestAmount : decimal.Zero;
				currentBillHdr.LossAmount += paymentRequest.LossAmount != decimal.MinusOne ? paymentRequest.LossAmount : decimal.Zero;
				currentBillHdr.BeginDate = beginDate;
				currentBillHdr.LastExtendDay = paymentRequest.ExtendDay;
				currentBillHdr.ExtendCount++;
				DateTime endDate = currentBillHdr.EndDate;
				// The request's rates and LoanDay replace the header's only under these
				// database-name conditions; otherwise the header keeps its own terms.
				if ((Configuration.DatabaseName.Contains("Әрчим") && paymentRequest.MonthRate > decimal.Zero) || (Configuration.DatabaseName.Contains("Шар зээл") && currentBillHdr.RateCalcType == "Daily") || Configuration.DatabaseName.Contains("Эргэс Азурд"))
				{
					currentBillHdr.MonthRate = paymentRequest.MonthRate;
					currentBillHdr.DayRate = paymentRequest.DayRate;
					currentBillHdr.LoanDay = paymentRequest.LoanDay;
				}
				// For this database match the month rate is copied even when the request's rate is
				// zero, which the condition above would skip.
				if (Configuration.DatabaseName.Contains("Әрчим"))
				{
					currentBillHdr.MonthRate = paymentRequest.MonthRate;
				}
				DateTime today = DateTime.Today;
				int endDateNumber = endDate.Year * 10000 + endDate.Month * 100 + endDate.Day;
				int todayNumber = today.Year * 10000 + today.Month * 100 + today.Day;
				int billDateNumber = paymentRequest.BillDate.Year * 10000 + paymentRequest.BillDate.Month * 100 + paymentRequest.BillDate.Day;
				// Alerts use the end date of the term being replaced, compared with today.
				if (endDateNumber > todayNumber)
				{
					SetLoanDailyAlert("LoanDailyDateAfterToday_NotEnded", endDate);
				}
				else if (endDateNumber == todayNumber)
				{
					SetLoanDailyAlert("LoanDailyDateToday_NotEnded", endDate);
				}
				if (endDateNumber < billDateNumber)
				{
					endDate = paymentRequest.BillDate;
				}
				// Both rate types give the same result: the new end is the new begin date plus
				// ExtendDay.
				currentBillHdr.EndDate = currentBillHdr.RateCalcType == "Daily" ? beginDate.AddDays(paymentRequest.ExtendDay) : beginDate.AddDays(paymentRequest.ExtendDay);
				if (Configuration.DatabaseName.Contains("Шар зээл"))
				{
					currentBillHdr.EndDate = currentBillHdr.EndDate.AddDays(-1.0);
				}
				// A further alert is raised keyed to the new end date.
				SetLoanDailyAlert("GiveLoanPayment", currentBillHdr.EndDate);
				AddBillHistory(dc, billHdrHistory, tranId, "GiveLoanPayment");
			}
			currentBillHdr.ModifiedBy = StartupInfo.CurrentUser.UserID;
			currentBillHdr.ModifiedDate = now;
			// A plain added loan without rate calculation gets no detail row; every other mode
			// writes one.
			if (!isAddedLoan || Configuration.IsCalcRateAddedLoan)
			{
				// For an added loan the detail row records LoanDay as its extension and zero
				// repaid principal, because the amount raised the debt instead of paying it down.
				BillDtl billDtl = new BillDtl
				{
					BillHdrID = currentBillHdr.BillHdrID,
					PaymentDate = paymentRequest.BillDate,
					ExtendDay = (isAddedLoan ? currentBillHdr.LoanDay : paymentRequest.ExtendDay),
					GiveAmount = (isAddedLoan ? decimal.Zero : paymentRequest.GiveAmount),
					InterestAmount = paymentRequest.InterestAmount,
					InterestDay = paymentRequest.InterestDay,
					LossAmount = paymentRequest.LossAmount,
					LossDay = paymentRequest.LossDay,
					CreatedBy = StartupInfo.CurrentUser.UserID,
					CreatedDate = now,
					ModifiedBy = StartupInfo.CurrentUser.UserID,
					ModifiedDate = now,
					DecreaseLossDay = paymentRequest.OldLossDay - paymentRequest.LossDay,
					DecreaseLossNote = paymentRequest.DecreaseLossNote,
					TranID = tranId
				};
				dc.BillDtls.InsertOnSubmit(billDtl);
				// This first submit saves the header changes and the detail row before the ledger
				// rows are created; a second submit follows at the end.
				dc.SubmitChanges();
			}
			// First throws when no borrower has the header's register number, which aborts the
			// whole transaction.
			string firstName = dc.Borrowers.First((Borrower p) => p.RegNo == currentBillHdr.RegisterNo).Name;
			if (isAddedLoan)
			{
				// Ledger rows use BillDate, unless it lies after today or the day is closed, in
				// which case the current time is used instead.
				DateTime date = paymentRequest.BillDate;
				int billDateNumber = paymentRequest.BillDate.Year * 10000 + paymentRequest.BillDate.Month * 100 + paymentRequest.BillDate.Day;
				int todayNumber = DateTime.Now.Year * 10000 + DateTime.Now.Month * 100 + DateTime.Now.Day;
				if (billDateNumber > todayNumber || isClosedDay)
				{
					date = DateTime.Now;
				}
				if (Configuration.IsCalcRateAddedLoan)
				{
					// The interest row always goes out in this mode, even when the amount is zero;
					// BillDate is then replaced by the chosen ledger date.
					OtherTransaction interestTransaction = new OtherTransaction
					{
						Type = "InterestPayment",
						Amount = paymentRequest.InterestAmount,
						BillDate = paymentRequest.BillDate,
						BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
						BillHdrID = paymentRequest.BillHdrID,
						TranID = tranId,
						Note = $"{list[0].BillNo}-{list[0].RegisterNo} Зээлийн хүү {firstName} төлсөн"
					};
					interestTransaction.BillDate = date;
					SetTransaction(interestTransaction, false);
					// Here only a positive penalty is posted; the minus-one sentinel is not passed
					// through as it is in the other path.
					if (paymentRequest.LossAmount > decimal.Zero)
					{
						OtherTransaction lossTransaction = new OtherTransaction
						{
							Type = "LossData",
							Amount = paymentRequest.LossAmount,
							BillDate = paymentRequest.BillDate,
							BillHdrID = paymentRequest.BillHdrID,
							BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
							TranID = tranId,
							Note = $"{list[0].BillNo}-{list[0].RegisterNo} Зээлийн торгууль {firstName} төлсөн"
						};
						lossTransaction.BillDate = date;
						SetTransaction(lossTransaction, false);
					}
					if (paymentRequest.GiveBillMoney > decimal.Zero)
					{
						OtherTransaction depositTransaction = new OtherTransaction
						{
							BillHdrID = paymentRequest.BillHdrID,
							Type = "Deposit",
							Amount = paymentRequest.GiveBillMoney,
							BillDate = paymentRequest.BillDate,
							BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
							TranID = tranId,
							Note = $"{list[0].BillNo} барьцаa төлсөн"
						};
						depositTransaction.BillDate = date;
						SetTransaction(depositTransaction, false);
					}
					// The history row records the settled amounts together with the renewed term
					// dates set above.
					PaymentHistory ph = new PaymentHistory
					{
						BillHdrID = currentBillHdr.BillHdrID,
						CreatedBy = StartupInfo.CurrentUser.UserID,
						CreatedDate = now,
						HistoryDate = paymentRequest.BillDate,
						HistoryType = "ExtraLoadPayment",
						PaymentAmount = paymentRequest.GiveAmount,
						PaymentInterestAmount = paymentRequest.InterestAmount,
						PaymentLossAmount = paymentRequest.LossAmount,
						BillMoney = paymentRequest.GiveBillMoney,
						BillMoneyLoss = decimal.Zero,
						BeginDate = currentBillHdr.BeginDate.Value,
						EndDate = currentBillHdr.EndDate,
						TranID = tranId
					};
					// Outstanding principal after this call's changes, the base for the next
					// period's expected interest.
					decimal balanceAmount = currentBillHdr.LoanAmount - currentBillHdr.GiveAmount;
					decimal monthRate = currentBillHdr.MonthRate;
					int lastExtendDay = currentBillHdr.LastExtendDay;
					// Prorates the month rate per day over LastExtendDay: balance 1,000,000 at
					// MonthRate 3 gives a daily rate of 0.1, 1,000 per day, and 30,000 over 30
					// days before AmountIncreaseTotal.
					if (currentBillHdr.CalcType == "IBS" && currentBillHdr.RateCalcType != "Diff")
					{
						decimal oneDayRate = monthRate / new decimal(30);
						decimal oneDayAmount = balanceAmount * oneDayRate / new decimal(100);
						ph.MustInterestAmount = Common.Tools.AmountIncreaseTotal(oneDayAmount * (decimal)lastExtendDay);
					}
					else
					{
						decimal oneDayRate = monthRate / new decimal(30);
						int interestDays = currentBillHdr.LastExtendDay;
						// Diff spreads the month rate over the term's own days instead of 30.
						if (currentBillHdr.RateCalcType == "Diff")
						{
							oneDayRate = monthRate / (decimal)interestDays;
						}
						decimal oneDayAmount = balanceAmount * oneDayRate / new decimal(100);
						// Daily always charges 30 days, whatever the term length.
						if (currentBillHdr.RateCalcType == "Daily")
						{
							interestDays = 30;
						}
						// Rounded to a whole amount with banker's rounding, so 2.5 becomes 2 and
						// 3.5 becomes 4.
						ph.MustInterestAmount = Common.Tools.AmountIncreaseTotal(decimal.Round(oneDayAmount * (decimal)interestDays, 0, MidpointRounding.ToEven));
					}
					dc.PaymentHistories.InsertOnSubmit(ph);
				}
				else
				{
					// A negative GiveAmount means principal was reduced; it is stored as its
					// absolute value under the ExtraLoadPayment type. PaymentInterestAmount
					// evaluates to minus one here, since this branch runs only when the flag is
					// false.
					PaymentHistory paymentHistory = new PaymentHistory
					{
						BillHdrID = currentBillHdr.BillHdrID,
						CreatedBy = StartupInfo.CurrentUser.UserID,
						CreatedDate = now,
						HistoryDate = paymentRequest.BillDate,
						HistoryType = paymentRequest.GiveAmount > decimal.Zero ? "AddLoanPayment" : "ExtraLoadPayment",
						PaymentAmount = paymentRequest.GiveAmount > decimal.Zero ? paymentRequest.GiveAmount : (paymentRequest.GiveAmount * decimal.MinusOne),
						PaymentInterestAmount = (Configuration.IsCalcRateAddedLoan ? decimal.Zero : decimal.MinusOne),
						PaymentLossAmount = decimal.Zero,
						BillMoney = paymentRequest.GiveBillMoney,
						BillMoneyLoss = decimal.Zero,
						BeginDate = paymentRequest.BillDate,
						EndDate = currentBillHdr.EndDate,
						TranID = tranId
					};
					dc.PaymentHistories.InsertOnSubmit(paymentHistory);
					if (paymentRequest.GiveBillMoney > decimal.Zero)
					{
						OtherTransaction depositTransaction = new OtherTransaction
						{
							BillHdrID = paymentRequest.BillHdrID,
							Type = "Deposit",
							Amount = paymentRequest.GiveBillMoney,
							BillDate = paymentRequest.BillDate,
							BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
							TranID = tranId,
							Note = $"{list[0].BillNo} барьцаa төлсөн"
						};
						depositTransaction.BillDate = date;
						SetTransaction(depositTransaction, false);
					}
				}
				// Positive GiveAmount posts new funding; a negative one posts a principal payment
				// with the sign flipped, so -50,000 becomes a 50,000 GiveLoanPayment.
				OtherTransaction principalTransaction = new OtherTransaction
				{
					BillHdrID = paymentRequest.BillHdrID,
					Type = paymentRequest.GiveAmount > decimal.Zero ? "AddLoanPayment" : "GiveLoanPayment",
					Amount = paymentRequest.GiveAmount > decimal.Zero ? paymentRequest.GiveAmount : (paymentRequest.GiveAmount * decimal.MinusOne),
					BillDate = date,
					BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
					TranID = tranId,
					Note = $"{list[0].BillNo}-{list[0].RegisterNo} Зээлийн {(paymentRequest.GiveAmount > decimal.Zero ? "санхүүжилт" : "үндсэн төлбөр хассан")} {firstName}"
				};
				SetTransaction(principalTransaction, false);
			}
			else
			{
				// Same ledger-date rule as the added-loan branch: BillDate unless it lies after
				// today or the day is closed.
				DateTime date = paymentRequest.BillDate;
				int billDateNumber = paymentRequest.BillDate.Year * 10000 + paymentRequest.BillDate.Month * 100 + paymentRequest.BillDate.Day;
				int todayNumber = DateTime.Now.Year * 10000 + DateTime.Now.Month * 100 + DateTime.Now.Day;
				if (billDateNumber > todayNumber || isClosedDay)
				{
					date = DateTime.Now;
				}
				// The principal row is posted even when GiveAmount is zero; its type distinguishes
				// a final payoff from a renewing payment.
				OtherTransaction otherTransaction = new OtherTransaction
				{
					BillHdrID = paymentRequest.BillHdrID,
					Type = (paymentRequest.IsCompleted ? "FinishLoan" : "GiveLoanPayment"),
					Amount = !paymentRequest.IsCompleted ? paymentRequest.GiveAmount : paymentRequest.GiveAmount,
					BillDate = date,
					BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
					TranID = tranId,
					Note = $"{list[0].BillNo}-{list[0].RegisterNo} Зээлийн үндсэн төлбөр {firstName} төлсөн"
				};
				SetTransaction(otherTransaction, false);
				// Minus one passes this test, so the sentinel reaches SetTransaction as the
				// amount, while the history row below stores zero.
				if (paymentRequest.InterestAmount > decimal.Zero || paymentRequest.InterestAmount == decimal.MinusOne)
				{
					OtherTransaction interestTransaction = new OtherTransaction
					{
						BillHdrID = paymentRequest.BillHdrID,
						Type = "InterestPayment",
						Amount = paymentRequest.InterestAmount,
						BillDate = paymentRequest.BillDate,
						BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
						TranID = tranId,
						Note = $"{list[0].BillNo}-{list[0].RegisterNo} Зээлийн хүү {firstName} төлсөн"
					};
					interestTransaction.BillDate = date;
					SetTransaction(interestTransaction, false);
				}
				if (paymentRequest.LossAmount > decimal.Zero || paymentRequest.LossAmount == decimal.MinusOne)
				{
					OtherTransaction lossTransaction = new OtherTransaction
					{
						BillHdrID = paymentRequest.BillHdrID,
						Type = "LossData",
						Amount = paymentRequest.LossAmount,
						BillDate = date,
						BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
						TranID = tranId,
						Note = $"{list[0].BillNo}-{list[0].RegisterNo} Зээлийн торгууль {firstName} төлсөн"
					};
					lossTransaction.BillDate = date;
					SetTransaction(lossTransaction, false);
				}
				if (paymentRequest.GiveBillMoney > decimal.Zero)
				{
					OtherTransaction depositTransaction = new OtherTransaction
					{
						BillHdrID = paymentRequest.BillHdrID,
						Type = "Deposit",
						Amount = paymentRequest.GiveBillMoney,
						BillDate = paymentRequest.BillDate,
						BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
						TranID = tranId,
						Note = $"{list[0].BillNo} барьцаa төлсөн"
					};
					depositTransaction.BillDate = date;
					SetTransaction(depositTransaction, false);
				}
				// Only a completion that keeps the collateral posts its loss amount, matching
				// GiveBillMoneyLoss set on the header above.
				if (paymentRequest.IsCompleted && !isBillGive)
				{
					OtherTransaction billMoneyLossTransaction = new OtherTransaction
					{
						BillHdrID = paymentRequest.BillHdrID,
						Type = "BillMoneyLoss",
						Amount = currentBillHdr.BillMoneyLoss,
						BillDate = paymentRequest.BillDate,
						BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
						TranID = tranId,
						Note = $"{list[0].BillNo} барьцаa алагдац төлсөн"
					};
					billMoneyLossTransaction.BillDate = date;
					SetTransaction(billMoneyLossTransaction, false);
				}
				PaymentHistory paymentHistory = new PaymentHistory
				{
					BillHdrID = currentBillHdr.BillHdrID,
					CreatedBy = StartupInfo.CurrentUser.UserID,
					CreatedDate = now,
					HistoryDate = paymentRequest.BillDate
				};
				// The history row mirrors the ledger rows, with each sentinel converted to zero.
				paymentHistory.HistoryType = (paymentRequest.IsCompleted ? "FinishLoan" : "GiveLoanPayment");
				paymentHistory.PaymentAmount = paymentRequest.GiveAmount;
				paymentHistory.PaymentInterestAmount = paymentRequest.InterestAmount != decimal.MinusOne ? paymentRequest.InterestAmount : decimal.Zero;
				paymentHistory.PaymentLossAmount = paymentRequest.LossAmount != decimal.MinusOne ? paymentRequest.LossAmount : decimal.Zero;
				paymentHistory.BillMoney = paymentRequest.GiveBillMoney;
				// Collateral loss is recorded only for a completion that keeps the collateral, as
				// in the ledger row above.
				paymentHistory.BillMoneyLoss = paymentRequest.IsCompleted && !isBillGive ? currentBillHdr.BillMoneyLoss : decimal.Zero;
				paymentHistory.BeginDate = currentBillHdr.BeginDate.Value;
				paymentHistory.EndDate = currentBillHdr.EndDate;
				paymentHistory.RePaymentAmount = paymentRequest.RePaymentAmount;
				paymentHistory.TranID = tranId;
				// Expected interest for the next period is computed only while the loan stays
				// open; a completed loan leaves it unset.
				if (!paymentRequest.IsCompleted)
				{
					decimal balanceAmount = currentBillHdr.LoanAmount - currentBillHdr.GiveAmount;
					decimal monthRate = currentBillHdr.MonthRate;
					int lastExtendDay = currentBillHdr.LastExtendDay;
					if (currentBillHdr.CalcType == "IBS" && currentBillHdr.RateCalcType != "Diff")
					{
						// An exact 30-day term charges the full month rate directly; any other
						// length is prorated per day.
						if (lastExtendDay != 30)
						{
							decimal oneDayRate = monthRate / new decimal(30);
							decimal oneDayAmount = balanceAmount * oneDayRate / new decimal(100);
							paymentHistory.MustInterestAmount = Common.Tools.AmountIncreaseTotal(oneDayAmount * (decimal)lastExtendDay);
						}
						else
						{
							// With a balance of 500,000 at MonthRate 2, this gives 10,000 before
							// AmountIncreaseTotal.
							paymentHistory.MustInterestAmount = Common.Tools.AmountIncreaseTotal(balanceAmount * monthRate / new decimal(100));
						}
					}
					else if (Configuration.DatabaseName.Contains("Эргэс Азурд"))
					{
						paymentHistory.MustInterestAmount = Common.Tools.AmountIncreaseTotal(decimal.Round(balanceAmount * monthRate / new decimal(100), 0, MidpointRounding.ToEven));
					}
					else
					{
						// Same prorating as in the added-loan branch, except that a 30-day term
						// takes the full-month formula.
						int interestDays = currentBillHdr.LastExtendDay;
						if (interestDays != 30)
						{
							decimal oneDayRate = monthRate / new decimal(30);
							if (currentBillHdr.RateCalcType == "Diff")
							{
								oneDayRate = monthRate / (decimal)interestDays;
							}
							decimal oneDayAmount = balanceAmount * oneDayRate / new decimal(100);
							// Daily always charges 30 days, whatever the term length.
							if (currentBillHdr.RateCalcType == "Daily")
							{
								interestDays = 30;
							}
							// Rounded to a whole amount with banker's rounding before
							// AmountIncreaseTotal.
							paymentHistory.MustInterestAmount = Common.Tools.AmountIncreaseTotal(decimal.Round(oneDayAmount * (decimal)interestDays, 0, MidpointRounding.ToEven));
						}
						else
						{
							paymentHistory.MustInterestAmount = Common.Tools.AmountIncreaseTotal(decimal.Round(balanceAmount * monthRate / new decimal(100), 0, MidpointRounding.ToEven));
						}
					}
				}
				dc.PaymentHistories.InsertOnSubmit(paymentHistory);
			}
			// Removed goods are marked deleted, not removed. ExecuteCommand runs immediately with
			// parameters, without waiting for SubmitChanges.
			if (removedBillGoods != null && removedBillGoods.Count > 0)
			{
				foreach (BillGoods removedBillGood in removedBillGoods)
				{
					dc.ExecuteCommand("UPDATE BillGoods SET Status= {0} WHERE BillGoodsID= {1}", "Deleted", removedBillGood.BillGoodsID);
				}
			}
			// Saves the PaymentHistory row inserted above in the same scope as the earlier submit.
			dc.SubmitChanges();
			// Runs after the final submit, so this call's rows are already saved within the
			// transaction when the borrower summary is recalculated.
			CalcBorrowerInfo(dc, currentBillHdr.RegisterNo);
		}
		// This only votes to commit; the commit happens when the using scope is disposed at the
		// end of the method.
		transactionScope.Complete();
	}
}
