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
            AxiomDataContext dao = new AxiomDataContext();
            var dateFrom = new DateTime(beginDate.Year, beginDate.Month, beginDate.Day, 0, 0, 0);
            var dateTo = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59);
            var listOtherTransaction = dao.OtherTransactions.Where(it => it.BillDate >= dateFrom && it.BillDate <= dateTo).ToList();
            var listBillHdr = dao.BillHdrs.Where(it => it.FinishDate >= dateFrom && it.FinishDate <= dateTo).ToList();

            if (billNoLength == 0)
            {
                re.InterestAmount = listOtherTransaction.Where(it => it.Cate == "L" && it.BillTypeID == "04").Sum(it => it.AmountOut);
                re.LossAmount = listOtherTransaction.Where(it => it.Cate == "L" && it.BillTypeID != "04").Sum(it => it.AmountOut);

                re.BillMoneyAmount = listOtherTransaction.Where(it => it.Cate == "BR" && it.BillTypeID == "84").Sum(it => it.AmountIn);
                re.BillMoneyLossAmount = listOtherTransaction.Where(it => it.Cate == "BR" && it.BillTypeID == "85").Sum(it => it.AmountIn);

                re.GoodsSaleAmount = listBillHdr.Where(it => it.Pawn_Loan == 0 && it.BillTypeID == "BB" && it.BillStatus == "IS").Sum(it => it.CapitalAmt);
            }
            else
            {
                var financeTransaction = dao.OtherTransactions.Where(it => it.BillDate >= dateFrom && it.BillDate <= dateTo).
                    Join(dao.BillHdrs.Where(it => (""+Convert.ToInt32(it.BillNo)).Length == billNoLength), it => it.BillHdrID, it => it.BillHdrID, (a, b) => a).ToList();

                listBillHdr = dao.BillHdrs.Where(it => it.FinishDate >= dateFrom && it.FinishDate <= dateTo && (""+Convert.ToInt32(it.BillNo)).Length == billNoLength)
                    .ToList();

                re.InterestAmount = financeTransaction.Where(it => it.Cate == "L" && it.BillTypeID == "04").Sum(it => it.AmountOut);
                re.LossAmount = financeTransaction.Where(it => it.Cate == "L" && it.BillTypeID != "04").Sum(it => it.AmountOut);

                re.BillMoneyAmount = financeTransaction.Where(it => it.Cate == "BR" && it.BillTypeID == "84").Sum(it => it.AmountIn);
                re.BillMoneyLossAmount = financeTransaction.Where(it => it.Cate == "BR" && it.BillTypeID == "85").Sum(it => it.AmountIn);

                re.GoodsSaleAmount = listBillHdr.Where(it => it.Pawn_Loan == 0 && it.BillTypeID == "BB" && it.BillStatus == "IS").Sum(it => it.CapitalAmt);
            }

            re.TotalIncome = re.InterestAmount + re.LossAmount + re.BillMoneyAmount + re.BillMoneyLossAmount + re.GoodsSaleAmount;

            re.OutcomeDocument = listOtherTransaction.Where(it => it.Cate == "D").Sum(it => it.AmountIn);
            re.OutcomeSalary = listOtherTransaction.Where(it => it.Cate == "S").Sum(it => it.AmountIn);
            re.OutcomeRent = listOtherTransaction.Where(it => it.Cate == "R").Sum(it => it.AmountIn);
            re.OutcomeUsage = listOtherTransaction.Where(it => it.Cate == "U").Sum(it => it.AmountIn);
            re.OutcomeCleaning = listOtherTransaction.Where(it => it.Cate == "C").Sum(it => it.AmountIn);
            re.OutcomeSecurity = listOtherTransaction.Where(it => it.Cate == "Y").Sum(it => it.AmountIn);
            re.OutcomeOther = listOtherTransaction.Where(it => it.Cate == "X").Sum(it => it.AmountIn);

            re.TotalOutcome = re.OutcomeDocument + re.OutcomeSalary + re.OutcomeRent + re.OutcomeUsage + re.OutcomeCleaning +
                              re.OutcomeSecurity + re.OutcomeOther;
            re.Total = re.TotalIncome - re.TotalOutcome;

            return re;
        }
    }
}
