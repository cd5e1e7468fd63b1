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
        loanInfo.Borrower.RegisterNo = loanInfo.Borrower.RegisterNo.ToUpper();
        using AxiomDataContext dataContext = new AxiomDataContext();
        BillHdr billHdr = dataContext.BillHdrs.First(c => c.BillHdrID == loanInfo.BillHdrId);
        string registerNo = loanInfo.Borrower.RegisterNo;
        if (billHdr != null)
        {
          if (!billHdr.RegisterNo.ToUpper().Equals(registerNo))
          {
            IQueryable<BillHdr> queryable = dataContext.BillHdrs.Where<BillHdr>((c => c.RegisterNo.Equals(billHdr.RegisterNo) && c.BillHdrID != billHdr.BillHdrID));
            if (queryable != null)
            {
              foreach (BillHdr billHdr2 in (IEnumerable<BillHdr>) queryable)
                  billHdr2.RegisterNo = registerNo;
            }
          }
          billHdr.Cost = loanInfo.Cost;
          registerNo = billHdr.RegisterNo;
          billHdr.RegisterNo = loanInfo.Borrower.RegisterNo;
          if (isBillMoneyChanged)
          {
            billHdr.GiveBillMoney = loanInfo.GiveBillMoney;
            if (billHdr.BillMoney == billHdr.GiveBillMoney)
            {
              OtherTransaction tran = new OtherTransaction()
                {
                  Type = "зээл олгосон",
                  Amount = billHdr.GiveBillMoney,
                  BillDate = billHdr.BillDate,
                  BillNo = SystemLogic.GetInvoiceNumberLoan1("LoanReceive")[0],
                  Note = string.Format("БВ-{0}-н зээлийг хасав", (object)billHdr.BillNo),
                  BillHdrID = billHdr.BillHdrID
                };
              SetTransaction(tran, false);
            }
            else
            {
              IQueryable<OtherTransaction> queryable = dataContext.OtherTransactions.Where<OtherTransaction>(c => c.BillHdrID == loanInfo.BillHdrId && c.Type == "зээл олгосон");
              if (queryable != null && queryable.Count<OtherTransaction>() > 0)
                dataContext.OtherTransactions.DeleteAllOnSubmit<OtherTransaction>((IEnumerable<OtherTransaction>) queryable);
            }
            dataContext.PaymentHistories.First<PaymentHistory>(c => c.BillHdrID == loanInfo.BillHdrId && c.HistoryType == "F")
              .BillMoney = loanInfo.GiveBillMoney;
          }
        }
        Borrower borrower1 = dataContext.Borrowers.First<Borrower>(c => c.RegNo == registerNo);
        if (borrower1 != null)
        {
          borrower1.RegNo = loanInfo.Borrower.RegisterNo;
          borrower1.Name = loanInfo.Borrower.Name;
          borrower1.LastName = loanInfo.Borrower.LastName;
          borrower1.Phone1 = loanInfo.Borrower.Phone1;
          borrower1.Phone2 = loanInfo.Borrower.Phone2;
          borrower1.Address = loanInfo.Borrower.Address;
          borrower1.ContactPerson = loanInfo.Borrower.ContactPerson;
          borrower1.ContactPhone = loanInfo.Borrower.ContactPersonPhone;
        }
        dataContext.SubmitChanges();
        transactionScope.Complete();
      }
    }

    public static List<DailyInfoCoin> GetDailyInfoCoins(DateTime dailyInfoDate)
    {
      using AxiomDataContext dataContext = new AxiomDataContext();
      Table<DailyInfoCoin> dailyInfoCoins = dataContext.DailyInfoCoins;
      return dailyInfoCoins.Where<DailyInfoCoin>(c => c.DailyDate.Year == dailyInfoDate.Year && c.DailyDate.Month == dailyInfoDate.Month && c.DailyDate.Day == dailyInfoDate.Day).ToList<DailyInfoCoin>();
    }

    public static void SetDailyInfoCoins(DateTime dailyInfoDate, decimal diffAmount, List<DailyInfoCoin> coins)
    {
      using (TransactionScope transactionScope = new TransactionScope())
      {
        using AxiomDataContext dataContext = new AxiomDataContext();
        IQueryable<DailyInfoCoin> dailyCoins = dataContext.DailyInfoCoins.Where<DailyInfoCoin>(c => c.DailyDate.Year == dailyInfoDate.Year && c.DailyDate.Month == dailyInfoDate.Month && c.DailyDate.Day == dailyInfoDate.Day);
        if (dailyCoins != null && dailyCoins.Count<DailyInfoCoin>() > 0)
          dataContext.DailyInfoCoins.DeleteAllOnSubmit<DailyInfoCoin>((IEnumerable<DailyInfoCoin>) dailyCoins);
        dataContext.DailyInfoCoins.InsertAllOnSubmit<DailyInfoCoin>((IEnumerable<DailyInfoCoin>) coins);
        IQueryable<OtherTransaction> transactions = dataContext.OtherTransactions.Where<OtherTransaction>(c => c.BillDate.Year == dailyInfoDate.Year && c.BillDate.Month == dailyInfoDate.Month && c.BillDate.Day == dailyInfoDate.Day && c.Type == "нийт хүсэлт");
        decimal num = 0M;
        if (transactions != null && transactions.Count<OtherTransaction>() > 0)
        {
          dataContext.OtherTransactions.DeleteAllOnSubmit<OtherTransaction>((IEnumerable<OtherTransaction>) transactions);
          num = transactions.ToList<OtherTransaction>()[0].Amount;
          SetLoanDailyBalance("Өдрийн хүсэлтийн мөнгө", dailyInfoDate, num, false);
        }
        decimal tran = num - diffAmount;
        if (tran > 0M)
        {
          OtherTransaction tran1 = new OtherTransaction()
          {
            Type = "нийт хүсэлт",
            Amount = tran,
            BillDate = dailyInfoDate,
            BillNo = SystemLogic.GetInvoiceNumberLoan1("LoanReceive")[0],
            Note = string.Format("Хүсэлтийн хаа уруу байрлаж ус өөрчлөлт орлаа. засвартай {0}", (object) StartupInfo.CurrentUser.Name),
            BillHdrID = StartupInfo.CurrentUser.UserID
          };
          SetTransaction(tran1, false);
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
        OtherTransaction tran1 = dataContext.OtherTransactions.First<OtherTransaction>(c => c.TransactionID == transactionID);
        if (tran1 != null)
        {
          tran1.Type = "хяналт хүсэлт";
          OtherTransaction tran2 = new OtherTransaction()
          {
            Type = "нийт хүсэлт",
            Amount = tran1.Amount,
            BillDate = DateTime.Now,
            BillNo = SystemLogic.GetInvoiceNumberLoan1("LoanReceive")[0],
            Note = string.Format("Хүсэлтийн тооцоо хийсэн. Өдөр: {0} хариуцсан {1}", (object) tran1.BillDate.ToString("MM/dd"), (object) StartupInfo.CurrentUser.Name),
            BillHdrID = tran1.TransactionID
          };
          SetTransaction(tran2, false);
          tran1.BillHdrID = tran2.TransactionID;
        }
        dataContext.SubmitChanges();
        transactionScope.Complete();
      }
    }

    public static List<AutoType> GetAutoType()
    {
      using AxiomDataContext dataContext = new AxiomDataContext();
      return dataContext.AutoType.OrderByDescending<AutoType, int>(c => c.ViewOrder).ThenBy<AutoType, string>(c => c.Name).ToList<AutoType>();
    }
  }
}
