/*
 * Saves edits to loans and to daily cash records through AxiomDataContext, each write method
 * opening its own context inside a TransactionScope and completing the scope only after
 * SubmitChanges succeeds. SetLoanInfo renames a borrower's register number across bills, updates
 * the bill's amounts and overwrites the borrower record. SetDailyInfoCoins replaces a day's coin
 * rows and rebuilds that day's "нийт хүсэлт" transaction. SetRcvClose retypes one transaction and
 * links it to a new closing transaction. The read methods return filtered or ordered lists.
 */
using Super.Account.Manager.Common;
using Super.Account.Manager.Data.Loan;
using Super.Account.Manager.Entity;
using Super.Account.Manager.Entity.Loan;
using Super.Account.Manager.Properties;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Transactions;

namespace Super.Account.Manager.BusinessLogic
{
  public partial class LoanLogic
  {
    /// <summary>
    /// Удалка, изменение данные заемщика для заема
    /// </summary>
    /// <param name="loanInfo">Информация о заеме</param>
    public static void SetLoanInfo(LoanInfo loanInfo, bool isBillMoneyChanged)
    {
      using (TransactionScope transactionScope = new TransactionScope())
      {
        // The number is uppercased first so that the comparison with the stored number and every
        // value written below use the same case.
        loanInfo.Borrower.RegisterNo = loanInfo.Borrower.RegisterNo.ToUpper();
        using AxiomDataContext dataContext = new AxiomDataContext();
        BillHdr billHdr = dataContext.BillHdrs.First(c => c.BillHdrID == loanInfo.BillHdrId);
        string registerNo = loanInfo.Borrower.RegisterNo;
        if (billHdr != null)
        {
          // The stored number is uppercased before comparing, so a change of case alone does not
          // count as a new number.
          if (!billHdr.RegisterNo.ToUpper().Equals(registerNo))
          {
            // Bills other than this one that still carry the old number are moved to the new one,
            // so the borrower's bills stay grouped under one number.
            IQueryable<BillHdr> otherBills = dataContext.BillHdrs.Where(c => c.RegisterNo.Equals(billHdr.RegisterNo) && c.BillHdrID != billHdr.BillHdrID);
            if (otherBills != null)
            {
              foreach (BillHdr otherBill in otherBills)
                  otherBill.RegisterNo = registerNo;
            }
          }
          billHdr.Cost = loanInfo.Cost;
          // The old number is kept in registerNo before it is overwritten on the next line,
          // because the borrower lookup below searches by the old number. Swapping these two lines
          // would make that lookup search for the new number.
          registerNo = billHdr.RegisterNo;
          billHdr.RegisterNo = loanInfo.Borrower.RegisterNo;
          if (isBillMoneyChanged)
          {
            billHdr.GiveBillMoney = loanInfo.GiveBillMoney;
            // For example, with BillMoney 1000 and a new GiveBillMoney of 1000, a "зээл олгосон"
            // transaction for 1000 is recorded. With any other value, the existing "зээл олгосон"
            // transactions for this bill are deleted instead.
            if (billHdr.BillMoney == billHdr.GiveBillMoney)
            {
              OtherTransaction tran = new OtherTransaction()
                {
                  Type = "зээл олгосон",
                  Amount = billHdr.GiveBillMoney,
                  BillDate = billHdr.BillDate,
                  BillNo = SystemLogic.GetInvoiceNumberLoan1("LoanReceive")[0],
                  Note = string.Format("БВ-{0}-н зээлийг хасав", billHdr.BillNo),
                  BillHdrID = billHdr.BillHdrID
                };
              SetTransaction(tran, false);
            }
            else
            {
              IQueryable<OtherTransaction> loanGivenTransactions = dataContext.OtherTransactions.Where(c => c.BillHdrID == loanInfo.BillHdrId && c.Type == "зээл олгосон");
              if (loanGivenTransactions != null && loanGivenTransactions.Count() > 0)
                dataContext.OtherTransactions.DeleteAllOnSubmit(loanGivenTransactions);
            }
            // The payment history row of type "F" for this bill takes the new GiveBillMoney.
            dataContext.PaymentHistories.First(c => c.BillHdrID == loanInfo.BillHdrId && c.HistoryType == "F")
              .BillMoney = loanInfo.GiveBillMoney;
          }
        }
        // registerNo holds the bill's previous number here, so the borrower row is found under its
        // old number and then renamed.
        Borrower borrower = dataContext.Borrowers.First(c => c.RegNo == registerNo);
        if (borrower != null)
        {
          borrower.RegNo = loanInfo.Borrower.RegisterNo;
          borrower.Name = loanInfo.Borrower.Name;
          borrower.LastName = loanInfo.Borrower.LastName;
          borrower.Phone1 = loanInfo.Borrower.Phone1;
          borrower.Phone2 = loanInfo.Borrower.Phone2;
          borrower.Address = loanInfo.Borrower.Address;
          borrower.ContactPerson = loanInfo.Borrower.ContactPerson;
          borrower.ContactPhone = loanInfo.Borrower.ContactPersonPhone;
        }
        dataContext.SubmitChanges();
        transactionScope.Complete();
      }
    }

    public static List<DailyInfoCoin> GetDailyInfoCoins(DateTime dailyInfoDate)
    {
      using AxiomDataContext dataContext = new AxiomDataContext();
      // The date is matched by year, month and day only, so the time of day on either side is
      // ignored.
      return dataContext.DailyInfoCoins.Where(c => c.DailyDate.Year == dailyInfoDate.Year && c.DailyDate.Month == dailyInfoDate.Month && c.DailyDate.Day == dailyInfoDate.Day).ToList();
    }

    public static void SetDailyInfoCoins(DateTime dailyInfoDate, decimal diffAmount, List<DailyInfoCoin> coins)
    {
      using (TransactionScope transactionScope = new TransactionScope())
      {
        using AxiomDataContext dataContext = new AxiomDataContext();
        // The rows already stored for the day are queued for deletion and the given list is queued
        // for insertion, so the day's coins are replaced as a whole.
        IQueryable<DailyInfoCoin> dailyCoins = dataContext.DailyInfoCoins.Where(c => c.DailyDate.Year == dailyInfoDate.Year && c.DailyDate.Month == dailyInfoDate.Month && c.DailyDate.Day == dailyInfoDate.Day);
        if (dailyCoins != null && dailyCoins.Count() > 0)
          dataContext.DailyInfoCoins.DeleteAllOnSubmit(dailyCoins);
        dataContext.DailyInfoCoins.InsertAllOnSubmit(coins);
        IQueryable<OtherTransaction> transactions = dataContext.OtherTransactions.Where(c => c.BillDate.Year == dailyInfoDate.Year && c.BillDate.Month == dailyInfoDate.Month && c.BillDate.Day == dailyInfoDate.Day && c.Type == "нийт хүсэлт");
        decimal requestAmount = 0M;
        if (transactions != null && transactions.Count() > 0)
        {
          dataContext.OtherTransactions.DeleteAllOnSubmit(transactions);
          // The query is run here, before SubmitChanges, so the rows queued for deletion are still
          // returned. Only the first row's Amount is used.
          requestAmount = transactions.ToList()[0].Amount;
          SetLoanDailyBalance("Өдрийн хүсэлтийн мөнгө", dailyInfoDate, requestAmount, false);
        }
        // For example, a request of 500 and a diffAmount of 200 give a new "нийт хүсэлт" of 300.
        // If there is no request (0), or diffAmount is at least the request, no new transaction is
        // written.
        decimal remainingAmount = requestAmount - diffAmount;
        if (remainingAmount > 0M)
        {
          OtherTransaction requestTransaction = new OtherTransaction()
          {
            Type = "нийт хүсэлт",
            Amount = remainingAmount,
            BillDate = dailyInfoDate,
            BillNo = SystemLogic.GetInvoiceNumberLoan1("LoanReceive")[0],
            Note = string.Format("Хүсэлтийн хаа уруу байрлаж ус өөрчлөлт орлаа. засвартай {0}", StartupInfo.CurrentUser.Name),
            BillHdrID = StartupInfo.CurrentUser.UserID
          };
          SetTransaction(requestTransaction, false);
        }
        dataContext.SubmitChanges();
        transactionScope.Complete();
      }
    }

    public static void SetRcvClose(int transactionID)
    {
      using (TransactionScope transactionScope = new TransactionScope())
      {
        using AxiomDataContext dataContext = new AxiomDataContext();
        OtherTransaction rcvTransaction = dataContext.OtherTransactions.First(c => c.TransactionID == transactionID);
        if (rcvTransaction != null)
        {
          // The original row is kept but moved to a different type. The new row carries its amount
          // as a fresh "нийт хүсэлт" dated now.
          rcvTransaction.Type = "хяналт хүсэлт";
          OtherTransaction closingTransaction = new OtherTransaction()
          {
            Type = "нийт хүсэлт",
            Amount = rcvTransaction.Amount,
            BillDate = DateTime.Now,
            BillNo = SystemLogic.GetInvoiceNumberLoan1("LoanReceive")[0],
            Note = string.Format("Хүсэлтийн тооцоо хийсэн. Өдөр: {0} хариуцсан {1}", rcvTransaction.BillDate.ToString("MM/dd"), StartupInfo.CurrentUser.Name),
            BillHdrID = rcvTransaction.TransactionID
          };
          SetTransaction(closingTransaction, false);
          // TransactionID is read only after SetTransaction, so the link holds whatever value that
          // call leaves on the new object. The new row points back to the original through
          // BillHdrID.
          rcvTransaction.BillHdrID = closingTransaction.TransactionID;
        }
        dataContext.SubmitChanges();
        transactionScope.Complete();
      }
    }

    public static List<AutoType> GetAutoType()
    {
      using AxiomDataContext dataContext = new AxiomDataContext();
      // Rows with higher ViewOrder come first, and ties are sorted by Name.
      return dataContext.AutoType.OrderByDescending(c => c.ViewOrder).ThenBy(c => c.Name).ToList();
    }
  }
}
