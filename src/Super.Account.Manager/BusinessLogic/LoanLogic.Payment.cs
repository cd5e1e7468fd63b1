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
	public static void SetLoanPayment(LoanPaymentRequest paymentRequest, List<BillGoods> removedBillGoods, bool isAddedLoan = false, bool isBillGive = true, bool isClosedDay = false)
	{
		using TransactionScope transactionScope = new TransactionScope();
		DateTime now = DateTime.Now;
		AxiomDataContext dc = new AxiomDataContext();
		List<BillHdr> list = dc.BillHdrs.Where((BillHdr p) => p.BillHdrID == paymentRequest.BillHdrID).ToList();
		if (list.Count > 0)
		{
			int tranId = GetNextTranId(dc);
			BillHdr currentBillHdr = list[0];
			BillHdrHistories billHdrHistory = GetBillHdrHistoryFromHdr(currentBillHdr);
			currentBillHdr.DecreaseLossDay += paymentRequest.OldLossDay - paymentRequest.LossDay;
			currentBillHdr.CloseMoney = paymentRequest.CloseMoney;
			currentBillHdr.ContactStatus = -1;
			currentBillHdr.GoodsName = paymentRequest.GoodsName;
			currentBillHdr.Location = paymentRequest.Location;
			if (isAddedLoan)
			{
				if (Configuration.IsCalcRateAddedLoan)
				{
					currentBillHdr.GiveBillMoney = currentBillHdr.BillMoney;
					currentBillHdr.InterestAmount += paymentRequest.InterestAmount;
					currentBillHdr.LossAmount += paymentRequest.LossAmount;
					currentBillHdr.LoanAmount += paymentRequest.GiveAmount;
					currentBillHdr.BeginDate = paymentRequest.BillDate.AddDays(paymentRequest.AddDay);
					currentBillHdr.LastExtendDay = currentBillHdr.LoanDay;
					currentBillHdr.ExtendCount++;
					if (Configuration.DatabaseName.Contains("Әрчим"))
					{
						currentBillHdr.MonthRate = paymentRequest.MonthRate;
					}
					DateTime endDate = currentBillHdr.EndDate;
					currentBillHdr.EndDate = currentBillHdr.BeginDate.Value.AddDays(currentBillHdr.LoanDay);
					if (Configuration.DatabaseName.Contains("Шар зээл"))
					{
						currentBillHdr.EndDate = currentBillHdr.EndDate.AddDays(-1.0);
					}
					DateTime today = DateTime.Today;
					int num = endDate.Year * 10000 + endDate.Month * 100 + endDate.Day;
					int num2 = today.Year * 10000 + today.Month * 100 + today.Day;
					if (num > num2)
					{
						SetLoanDailyAlert("LoanDailyDateAfterToday_NotEnded", endDate);
					}
					else if (num == num2)
					{
						SetLoanDailyAlert("LoanDailyDateToday_NotEnded", endDate);
					}
					AddBillHistory(dc, billHdrHistory, tranId, "ExtraLoadPayment");
				}
				else
				{
					currentBillHdr.LoanAmount += paymentRequest.GiveAmount;
					AddBillHistory(dc, billHdrHistory, tranId, "AddLoanPayment");
				}
				currentBillHdr.Status = "NotEnded";
			}
			else if (paymentRequest.IsCompleted)
			{
				currentBillHdr.FinishDate = paymentRequest.BillDate;
				currentBillHdr.FinishDay = Super.Base.Util.Tools.DateDiffDay(currentBillHdr.BeginDate.Value, paymentRequest.BillDate);
				currentBillHdr.GiveAmount = currentBillHdr.LoanAmount;
				if (Configuration.IsLossBarimtMoneyWithBillMoney)
				{
					currentBillHdr.GiveBillMoney = currentBillHdr.BillMoney;
				}
				currentBillHdr.InterestAmount += ((paymentRequest.InterestAmount != decimal.MinusOne) ? paymentRequest.InterestAmount : decimal.Zero);
				currentBillHdr.LossAmount += ((paymentRequest.LossAmount != decimal.MinusOne) ? paymentRequest.LossAmount : decimal.Zero);
				currentBillHdr.OtherPersonName = paymentRequest.OtherPersonName;
				currentBillHdr.OtherPersonRegNo = paymentRequest.OtherPersonRegNo;
				currentBillHdr.GiveBillMoneyLoss = (isBillGive ? decimal.Zero : currentBillHdr.BillMoneyLoss);
				currentBillHdr.Status = "Ended";
				DateTime today2 = DateTime.Today;
				DateTime endDate2 = currentBillHdr.EndDate;
				int num3 = endDate2.Year * 10000 + endDate2.Month * 100 + endDate2.Day;
				int num4 = today2.Year * 10000 + today2.Month * 100 + today2.Day;
				if (num3 > num4)
				{
					SetLoanDailyAlert("LoanDailyDateAfterToday_Ended", currentBillHdr.EndDate);
				}
				else if (num3 == num4)
				{
					SetLoanDailyAlert("LoanDailyDateToday_Ended", currentBillHdr.EndDate);
				}
				AddBillHistory(dc, billHdrHistory, tranId, "Ended");
			}
			else
			{
				DateTime dateTime = paymentRequest.BillDate.AddDays(paymentRequest.AddDay);
				currentBillHdr.Status = "NotEnded";
				currentBillHdr.FinishDate = null;
				currentBillHdr.FinishDay = 0;
				currentBillHdr.GiveAmount += paymentRequest.GiveAmount;
				if (paymentRequest.GiveBillMoney > decimal.Zero)
				{
					currentBillHdr.GiveBillMoney = paymentRequest.GiveBillMoney;
				}
				currentBillHdr.RePaymentAmount += paymentRequest.RePaymentAmount;
				if (paymentRequest.RePaymentAmount > decimal.Zero)
				{
					paymentRequest.InterestAmount -= paymentRequest.RePaymentAmount;
				}
				currentBillHdr.InterestAmount += ((paymentRequest.InterestAmount != decimal.MinusOne) ? paymentRequest.InterestAmount : decimal.Zero);
				currentBillHdr.LossAmount += ((paymentRequest.LossAmount != decimal.MinusOne) ? paymentRequest.LossAmount : decimal.Zero);
				currentBillHdr.BeginDate = dateTime;
				currentBillHdr.LastExtendDay = paymentRequest.ExtendDay;
				currentBillHdr.ExtendCount++;
				DateTime endDate3 = currentBillHdr.EndDate;
				if ((Configuration.DatabaseName.Contains("Әрчим") && paymentRequest.MonthRate > decimal.Zero) || (Configuration.DatabaseName.Contains("Шар зээл") && currentBillHdr.RateCalcType == "Daily") || Configuration.DatabaseName.Contains("Эргэс Азурд"))
				{
					currentBillHdr.MonthRate = paymentRequest.MonthRate;
					currentBillHdr.DayRate = paymentRequest.DayRate;
					currentBillHdr.LoanDay = paymentRequest.LoanDay;
				}
				if (Configuration.DatabaseName.Contains("Әрчим"))
				{
					currentBillHdr.MonthRate = paymentRequest.MonthRate;
				}
				DateTime today3 = DateTime.Today;
				int num5 = endDate3.Year * 10000 + endDate3.Month * 100 + endDate3.Day;
				int num6 = today3.Year * 10000 + today3.Month * 100 + today3.Day;
				int num7 = paymentRequest.BillDate.Year * 10000 + paymentRequest.BillDate.Month * 100 + paymentRequest.BillDate.Day;
				if (num5 > num6)
				{
					SetLoanDailyAlert("LoanDailyDateAfterToday_NotEnded", endDate3);
				}
				else if (num5 == num6)
				{
					SetLoanDailyAlert("LoanDailyDateToday_NotEnded", endDate3);
				}
				if (num5 < num7)
				{
					endDate3 = paymentRequest.BillDate;
				}
				currentBillHdr.EndDate = ((currentBillHdr.RateCalcType == "Daily") ? dateTime.AddDays(paymentRequest.ExtendDay) : dateTime.AddDays(paymentRequest.ExtendDay));
				if (Configuration.DatabaseName.Contains("Шар зээл"))
				{
					currentBillHdr.EndDate = currentBillHdr.EndDate.AddDays(-1.0);
				}
				SetLoanDailyAlert("GiveLoanPayment", currentBillHdr.EndDate);
				AddBillHistory(dc, billHdrHistory, tranId, "GiveLoanPayment");
			}
			currentBillHdr.ModifiedBy = StartupInfo.CurrentUser.UserID;
			currentBillHdr.ModifiedDate = now;
			if (!isAddedLoan || Configuration.IsCalcRateAddedLoan)
			{
				BillDtl entity = new BillDtl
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
				dc.BillDtls.InsertOnSubmit(entity);
				dc.SubmitChanges();
			}
			string firstName = dc.Borrowers.First((Borrower p) => p.RegNo == currentBillHdr.RegisterNo).Name;
			if (isAddedLoan)
			{
				DateTime date = paymentRequest.BillDate;
				int num8 = paymentRequest.BillDate.Year * 10000 + paymentRequest.BillDate.Month * 100 + paymentRequest.BillDate.Day;
				int num9 = DateTime.Now.Year * 10000 + DateTime.Now.Month * 100 + DateTime.Now.Day;
				if (num8 > num9 || isClosedDay)
				{
					date = DateTime.Now;
				}
				if (Configuration.IsCalcRateAddedLoan)
				{
					OtherTransaction st = new OtherTransaction
					{
						Type = "InterestPayment",
						Amount = paymentRequest.InterestAmount,
						BillDate = paymentRequest.BillDate,
						BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
						BillHdrID = paymentRequest.BillHdrID,
						TranID = tranId,
						Note = $"{list[0].BillNo}-{list[0].RegisterNo} Зээлийн хүү {firstName} төлсөн"
					};
					st.BillDate = date;
					SetTransaction(st, false);
					if (paymentRequest.LossAmount > decimal.Zero)
					{
						OtherTransaction st2 = new OtherTransaction
						{
							Type = "LossData",
							Amount = paymentRequest.LossAmount,
							BillDate = paymentRequest.BillDate,
							BillHdrID = paymentRequest.BillHdrID,
							BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
							TranID = tranId,
							Note = $"{list[0].BillNo}-{list[0].RegisterNo} Зээлийн торгууль {firstName} төлсөн"
						};
						st2.BillDate = date;
						SetTransaction(st2, false);
					}
					if (paymentRequest.GiveBillMoney > decimal.Zero)
					{
						OtherTransaction st3 = new OtherTransaction
						{
							BillHdrID = paymentRequest.BillHdrID,
							Type = "Deposit",
							Amount = paymentRequest.GiveBillMoney,
							BillDate = paymentRequest.BillDate,
							BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
							TranID = tranId,
							Note = $"{list[0].BillNo} барьцаa төлсөн"
						};
						st3.BillDate = date;
						SetTransaction(st3, false);
					}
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
					decimal d = currentBillHdr.LoanAmount - currentBillHdr.GiveAmount;
					decimal num10 = currentBillHdr.MonthRate;
					int lastExtendDay = currentBillHdr.LastExtendDay;
					if (currentBillHdr.CalcType == "IBS" && currentBillHdr.RateCalcType != "Diff")
					{
						decimal num11 = num10 / new decimal(30);
						decimal d2 = d * num11 / new decimal(100);
						ph.MustInterestAmount = Common.Tools.AmountIncreaseTotal(d2 * (decimal)lastExtendDay);
					}
					else
					{
						decimal num12 = num10 / new decimal(30);
						int num13 = currentBillHdr.LastExtendDay;
						if (currentBillHdr.RateCalcType == "Diff")
						{
							num12 = num10 / (decimal)num13;
						}
						decimal num14 = d * num12 / new decimal(100);
						if (currentBillHdr.RateCalcType == "Daily")
						{
							num13 = 30;
						}
						ph.MustInterestAmount = Common.Tools.AmountIncreaseTotal(decimal.Round(num14 * (decimal)num13, 0, MidpointRounding.ToEven));
					}
					dc.PaymentHistories.InsertOnSubmit(ph);
				}
				else
				{
					PaymentHistory item = new PaymentHistory
					{
						BillHdrID = currentBillHdr.BillHdrID,
						CreatedBy = StartupInfo.CurrentUser.UserID,
						CreatedDate = now,
						HistoryDate = paymentRequest.BillDate,
						HistoryType = ((paymentRequest.GiveAmount > decimal.Zero) ? "AddLoanPayment" : "ExtraLoadPayment"),
						PaymentAmount = ((paymentRequest.GiveAmount > decimal.Zero) ? paymentRequest.GiveAmount : (paymentRequest.GiveAmount * decimal.MinusOne)),
						PaymentInterestAmount = (Configuration.IsCalcRateAddedLoan ? decimal.Zero : decimal.MinusOne),
						PaymentLossAmount = decimal.Zero,
						BillMoney = paymentRequest.GiveBillMoney,
						BillMoneyLoss = decimal.Zero,
						BeginDate = paymentRequest.BillDate,
						EndDate = currentBillHdr.EndDate,
						TranID = tranId
					};
					dc.PaymentHistories.InsertOnSubmit(item);
					if (paymentRequest.GiveBillMoney > decimal.Zero)
					{
						OtherTransaction st4 = new OtherTransaction
						{
							BillHdrID = paymentRequest.BillHdrID,
							Type = "Deposit",
							Amount = paymentRequest.GiveBillMoney,
							BillDate = paymentRequest.BillDate,
							BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
							TranID = tranId,
							Note = $"{list[0].BillNo} барьцаa төлсөн"
						};
						st4.BillDate = date;
						SetTransaction(st4, false);
					}
				}
				OtherTransaction st5 = new OtherTransaction
				{
					BillHdrID = paymentRequest.BillHdrID,
					Type = ((paymentRequest.GiveAmount > decimal.Zero) ? "AddLoanPayment" : "GiveLoanPayment"),
					Amount = ((paymentRequest.GiveAmount > decimal.Zero) ? paymentRequest.GiveAmount : (paymentRequest.GiveAmount * decimal.MinusOne)),
					BillDate = date,
					BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
					TranID = tranId,
					Note = $"{list[0].BillNo}-{list[0].RegisterNo} Зээлийн {((paymentRequest.GiveAmount > decimal.Zero) ? "санхүүжилт" : "үндсэн төлбөр хассан")} {firstName}"
				};
				SetTransaction(st5, false);
			}
			else
			{
				DateTime date2 = paymentRequest.BillDate;
				int num15 = paymentRequest.BillDate.Year * 10000 + paymentRequest.BillDate.Month * 100 + paymentRequest.BillDate.Day;
				int num16 = DateTime.Now.Year * 10000 + DateTime.Now.Month * 100 + DateTime.Now.Day;
				if (num15 > num16 || isClosedDay)
				{
					date2 = DateTime.Now;
				}
				OtherTransaction otherTransaction = new OtherTransaction
				{
					BillHdrID = paymentRequest.BillHdrID,
					Type = (paymentRequest.IsCompleted ? "FinishLoan" : "GiveLoanPayment"),
					Amount = ((!paymentRequest.IsCompleted) ? paymentRequest.GiveAmount : paymentRequest.GiveAmount),
					BillDate = date2,
					BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
					TranID = tranId,
					Note = $"{list[0].BillNo}-{list[0].RegisterNo} Зээлийн үндсэн төлбөр {firstName} төлсөн"
				};
				SetTransaction(otherTransaction, false);
				if (paymentRequest.InterestAmount > decimal.Zero || paymentRequest.InterestAmount == decimal.MinusOne)
				{
					OtherTransaction st6 = new OtherTransaction
					{
						BillHdrID = paymentRequest.BillHdrID,
						Type = "InterestPayment",
						Amount = paymentRequest.InterestAmount,
						BillDate = paymentRequest.BillDate,
						BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
						TranID = tranId,
						Note = $"{list[0].BillNo}-{list[0].RegisterNo} Зээлийн хүү {firstName} төлсөн"
					};
					st6.BillDate = date2;
					SetTransaction(st6, false);
				}
				if (paymentRequest.LossAmount > decimal.Zero || paymentRequest.LossAmount == decimal.MinusOne)
				{
					OtherTransaction st7 = new OtherTransaction
					{
						BillHdrID = paymentRequest.BillHdrID,
						Type = "LossData",
						Amount = paymentRequest.LossAmount,
						BillDate = date2,
						BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
						TranID = tranId,
						Note = $"{list[0].BillNo}-{list[0].RegisterNo} Зээлийн торгууль {firstName} төлсөн"
					};
					st7.BillDate = date2;
					SetTransaction(st7, false);
				}
				if (paymentRequest.GiveBillMoney > decimal.Zero)
				{
					OtherTransaction otherTransaction2 = new OtherTransaction
					{
						BillHdrID = paymentRequest.BillHdrID,
						Type = "Deposit",
						Amount = paymentRequest.GiveBillMoney,
						BillDate = paymentRequest.BillDate,
						BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
						TranID = tranId,
						Note = $"{list[0].BillNo} барьцаa төлсөн"
					};
					otherTransaction2.BillDate = date2;
					SetTransaction(otherTransaction2, false);
				}
				if (paymentRequest.IsCompleted && !isBillGive)
				{
					OtherTransaction otherTransaction3 = new OtherTransaction
					{
						BillHdrID = paymentRequest.BillHdrID,
						Type = "BillMoneyLoss",
						Amount = currentBillHdr.BillMoneyLoss,
						BillDate = paymentRequest.BillDate,
						BillNo = SystemLogic.GetInvoiceNumberLoan1("InterestPayment")[0],
						TranID = tranId,
						Note = $"{list[0].BillNo} барьцаa алагдац төлсөн"
					};
					otherTransaction3.BillDate = date2;
					SetTransaction(otherTransaction3, false);
				}
				PaymentHistory paymentHistory = new PaymentHistory
				{
					BillHdrID = currentBillHdr.BillHdrID,
					CreatedBy = StartupInfo.CurrentUser.UserID,
					CreatedDate = now,
					HistoryDate = paymentRequest.BillDate
				};
				paymentHistory.HistoryType = (paymentRequest.IsCompleted ? "FinishLoan" : "GiveLoanPayment");
				paymentHistory.PaymentAmount = paymentRequest.GiveAmount;
				paymentHistory.PaymentInterestAmount = ((paymentRequest.InterestAmount != decimal.MinusOne) ? paymentRequest.InterestAmount : decimal.Zero);
				paymentHistory.PaymentLossAmount = ((paymentRequest.LossAmount != decimal.MinusOne) ? paymentRequest.LossAmount : decimal.Zero);
				paymentHistory.BillMoney = paymentRequest.GiveBillMoney;
				paymentHistory.BillMoneyLoss = ((paymentRequest.IsCompleted && !isBillGive) ? currentBillHdr.BillMoneyLoss : decimal.Zero);
				paymentHistory.BeginDate = currentBillHdr.BeginDate.Value;
				paymentHistory.EndDate = currentBillHdr.EndDate;
				paymentHistory.RePaymentAmount = paymentRequest.RePaymentAmount;
				paymentHistory.TranID = tranId;
				PaymentHistory ph = paymentHistory;
				if (!paymentRequest.IsCompleted)
				{
					decimal d3 = currentBillHdr.LoanAmount - currentBillHdr.GiveAmount;
					decimal num17 = currentBillHdr.MonthRate;
					int lastExtendDay2 = currentBillHdr.LastExtendDay;
					if (currentBillHdr.CalcType == "IBS" && currentBillHdr.RateCalcType != "Diff")
					{
						if (lastExtendDay2 != 30)
						{
							decimal d4 = num17 / new decimal(30);
							decimal d5 = d3 * d4 / new decimal(100);
							ph.MustInterestAmount = Common.Tools.AmountIncreaseTotal(d5 * (decimal)lastExtendDay2);
						}
						else
						{
							ph.MustInterestAmount = Common.Tools.AmountIncreaseTotal(d3 * num17 / new decimal(100));
						}
					}
					else if (Configuration.DatabaseName.Contains("Эргэс Азурд"))
					{
						ph.MustInterestAmount = Common.Tools.AmountIncreaseTotal(decimal.Round(d3 * num17 / new decimal(100), 0, MidpointRounding.ToEven));
					}
					else
					{
						int num18 = currentBillHdr.LastExtendDay;
						if (num18 != 30)
						{
							decimal num19 = num17 / new decimal(30);
							if (currentBillHdr.RateCalcType == "Diff")
							{
								num19 = num17 / (decimal)num18;
							}
							decimal d6 = d3 * num19 / new decimal(100);
							if (currentBillHdr.RateCalcType == "Daily")
							{
								num18 = 30;
							}
							ph.MustInterestAmount = Common.Tools.AmountIncreaseTotal(decimal.Round(d6 * (decimal)num18, 0, MidpointRounding.ToEven));
						}
						else
						{
							ph.MustInterestAmount = Common.Tools.AmountIncreaseTotal(decimal.Round(d3 * num17 / new decimal(100), 0, MidpointRounding.ToEven));
						}
					}
				}
				dc.PaymentHistories.InsertOnSubmit(ph);
			}
			if (removedBillGoods != null && removedBillGoods.Count > 0)
			{
				foreach (BillGoods removedBillGood in removedBillGoods)
				{
					dc.ExecuteCommand("UPDATE BillGoods SET Status= {0} WHERE BillGoodsID= {1}", "Deleted", removedBillGood.BillGoodsID);
				}
			}
			dc.SubmitChanges();
			CalcBorrowerInfo(dc, currentBillHdr.RegisterNo);
		}
		transactionScope.Complete();
	}
}
