/*
 * Builds a profit report for a date range by summing transaction amounts per type code. It loads
 * other-transactions by bill date and bill headers by finish date. When a bill-number length is
 * given, the income figures use only transactions and sold goods tied to bills of that digit
 * count. The outcome figures always use every transaction in the range, and the net total is
 * income minus outcome.
 */
using Super.Account.Manager.Data.Loan;
using System;
using System.Linq;



namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        public static ReportProfitData GetReportProfit(DateTime beginDate, DateTime endDate, int billNoLength = 0)
        {
            var re = new ReportProfitData();
            using AxiomDataContext dao = new AxiomDataContext();
            // Widens the range to whole days, so a begin time of 14:30 becomes 00:00:00 and the
            // end date's time becomes 23:59:59.
            var dateFrom = new DateTime(beginDate.Year, beginDate.Month, beginDate.Day, 0, 0, 0);
            var dateTo = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59);
            var listOtherTransaction = dao.OtherTransactions.Where(it => it.BillDate >= dateFrom && it.BillDate <= dateTo).ToList();
            var listBillHdr = dao.BillHdrs.Where(it => it.FinishDate >= dateFrom && it.FinishDate <= dateTo).ToList();

            // A length of 0 means no bill filter.
            if (billNoLength == 0)
            {
                re.InterestAmount = listOtherTransaction.Where(it => it.Type == "InterestPayment").Sum(it => it.Amount);
                re.LossAmount = listOtherTransaction.Where(it => it.Type == "LossData").Sum(it => it.Amount);

                re.BillMoneyAmount = listOtherTransaction.Where(it => it.Type == "M" || it.Type == "Deposit").Sum(it => it.Amount);
                re.BillMoneyLossAmount = listOtherTransaction.Where(it => it.Type == "BillMoneyLoss").Sum(it => it.Amount);

                re.GoodsSaleAmount = listBillHdr.Where(it => it.Status == Super.Account.Loans.LoanBase.SOLD_STATUS_CODE).Sum(it => it.SoldPrice);
            }
            else
            {
                // Keeps only transactions whose BillHdrID matches a bill whose BillNo, as an
                // integer, has billNoLength digits. For example, "00123" becomes 123, which has
                // length 3. Transactions with no matching bill drop out of the income sums.
                var financeTransaction = dao.OtherTransactions.Where(it => it.BillDate >= dateFrom && it.BillDate <= dateTo).
                    Join(dao.BillHdrs.Where(it => (""+Convert.ToInt32(it.BillNo)).Length == billNoLength), it => it.BillHdrID, it => it.BillHdrID, (a, b) => a).ToList();

                // Replaces the unfiltered header list loaded above, so sold goods also respect the
                // digit count.
                listBillHdr = dao.BillHdrs.Where(it => it.FinishDate >= dateFrom && it.FinishDate <= dateTo && (""+Convert.ToInt32(it.BillNo)).Length == billNoLength)
                    .ToList();

                re.InterestAmount = financeTransaction.Where(it => it.Type == "InterestPayment").Sum(it => it.Amount);
                re.LossAmount = financeTransaction.Where(it => it.Type == "LossData").Sum(it => it.Amount);

                re.BillMoneyAmount = financeTransaction.Where(it => it.Type == "M" || it.Type == "Deposit").Sum(it => it.Amount);
                re.BillMoneyLossAmount = financeTransaction.Where(it => it.Type == "BillMoneyLoss").Sum(it => it.Amount);

                re.GoodsSaleAmount = listBillHdr.Where(it => it.Status == Super.Account.Loans.LoanBase.SOLD_STATUS_CODE).Sum(it => it.SoldPrice);
            }

            // Each income part is an independent sum, and any type with no rows adds 0.
            re.TotalIncome = re.InterestAmount + re.LossAmount + re.BillMoneyAmount + re.BillMoneyLossAmount + re.GoodsSaleAmount;

            // Outcome reads listOtherTransaction in both branches, so billNoLength never narrows
            // expenses.
            re.OutcomeDocument = listOtherTransaction.Where(it => it.Type == "D").Sum(it => it.Amount);
            re.OutcomeSalary = listOtherTransaction.Where(it => it.Type == "S").Sum(it => it.Amount);
            re.OutcomeRent = listOtherTransaction.Where(it => it.Type == "R").Sum(it => it.Amount);
            re.OutcomeUsage = listOtherTransaction.Where(it => it.Type == "U").Sum(it => it.Amount);
            re.OutcomeCleaning = listOtherTransaction.Where(it => it.Type == "C").Sum(it => it.Amount);
            re.OutcomeSecurity = listOtherTransaction.Where(it => it.Type == "Y").Sum(it => it.Amount);
            re.OutcomeOther = listOtherTransaction.Where(it => it.Type == "X").Sum(it => it.Amount);

            re.TotalOutcome = re.OutcomeDocument + re.OutcomeSalary + re.OutcomeRent + re.OutcomeUsage + re.OutcomeCleaning +
                              re.OutcomeSecurity + re.OutcomeOther;
            // Total is negative when outcome exceeds income.
            re.Total = re.TotalIncome - re.TotalOutcome;

            return re;
        }
    }
}
