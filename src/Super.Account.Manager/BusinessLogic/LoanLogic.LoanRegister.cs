/*
 * Looks up loan bills either by a suffix of the deposit bill number or by a prefix of the register
 * number, joining each bill to its goods group name. Bills whose LoanType equals graphicLoanType
 * are searched apart from all others. For non-graphic searches, dead bills are dropped from
 * multiple matches, and a single match gets its amounts worked out for billDate through
 * CalculateLoanAmount on the same data context.
 */
using Super.Account.Manager.Common;
using Super.Account.Manager.Data.Loan;
using Super.Account.Manager.Entity.Loan;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;

namespace Super.Account.Manager.BusinessLogic
{
  public partial class LoanLogic
  {
    public static List<LoanPaymentInfo> SearchLoanRegister(string type, string searchValue, DateTime billDate, bool isGraphicLoan = false, string graphicLoanType = "Auto")
    {
      AxiomDataContext db = new AxiomDataContext();
      // Normalizes the input before matching, so "AB-12 " becomes "ab12".
      searchValue = searchValue.ToLower().Replace("-", string.Empty).Trim();
      if (isGraphicLoan)
      {
        if ("Deposit".Equals(type))
        {
          // Deposit numbers match by suffix, so "45" finds bills 345 and 12345. Graphic results
          // skip the dead-bill filter and the amount calculation.
          return db.BillHdrs.Where(a => (string.Empty + a.BillNo).EndsWith(searchValue) && graphicLoanType.Equals(a.LoanType)).Join(db.GoodsGroups, a => a.GoodsGroupID, b => b.GoodsGroupID, (a, b) => new LoanPaymentInfo
          {
            BillHdr = a,
            GoodsGroupName = b.Name
          }).ToList();
        }
        // Graphic register searches also leave out any bill whose status contains "Pending".
        return db.BillHdrs.Where(a => a.RegisterNo.ToLower().StartsWith(searchValue) && !a.Status.Contains("Pending") && graphicLoanType.Equals(a.LoanType)).Join(db.GoodsGroups, a => a.GoodsGroupID, b => b.GoodsGroupID, (a, b) => new LoanPaymentInfo
        {
          BillHdr = a,
          GoodsGroupName = b.Name
        }).ToList();
      }
      if ("Deposit".Equals(type))
      {
        List<LoanPaymentInfo> list = db.BillHdrs.Where(a => (string.Empty + a.BillNo).EndsWith(searchValue) && !graphicLoanType.Equals(a.LoanType)).Join(db.GoodsGroups, a => a.GoodsGroupID, b => b.GoodsGroupID, (a, b) => new LoanPaymentInfo
        {
          BillHdr = a,
          GoodsGroupName = b.Name
        }).ToList();
        // A single match is kept as is, even if it is dead. Only several matches are filtered, and
        // if every one is dead the search fails.
        if (list.Count > 1)
        {
          list = list.Where(a => !a.BillHdr.Status.Equals(ConstantCode.BillHdrStatusIsDead)).ToList();
          if (list.Count == 0)
          {
            throw new Exception("Multiple bills exist. Please specify with full deposit number.");
          }
        }
      // Amounts are calculated only when one bill remains. Several results are returned
      // uncalculated so the caller can choose one.
      if (list.Count == 1)
      {
          list = CalculateLoanAmount(list, db, billDate);
      }
        return list;
      }
      // Non-graphic register search, unlike the graphic one, keeps pending bills.
      List<LoanPaymentInfo> loans = db.BillHdrs.Where(a => a.RegisterNo.ToLower().StartsWith(searchValue) && !graphicLoanType.Equals(a.LoanType)).Join(db.GoodsGroups, a => a.GoodsGroupID, b => b.GoodsGroupID, (a, b) => new LoanPaymentInfo
      {
        BillHdr = a,
        GoodsGroupName = b.Name
      }).ToList();
      if (loans.Count > 1)
      {
        loans = loans.Where(a => !a.BillHdr.Status.Equals(ConstantCode.BillHdrStatusIsDead)).ToList();
        if (loans.Count == 0)
        {
          throw new Exception("Multiple bills exist. Please specify with full deposit number.");
        }
      }
      if (loans.Count == 1)
      {
        loans = CalculateLoanAmount(loans, db, billDate);
      }
      return loans;
    }

    public static BillPrint GetBillPrintInfo(int billHdrId)
    {
      List<BillPrint> list = new AxiomDataContext().BillPrints.Where(a => a.BillHdrID == billHdrId).ToList();
      // Returns the first print record for the bill, or null when there is none.
      if (list != null && list.Count > 0)
      {
        return list[0];
      }
      return null;
    }
    }
}
