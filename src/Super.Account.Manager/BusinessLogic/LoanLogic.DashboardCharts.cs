/*
 * Builds dashboard chart data for the loan business from the Axiom data context. The pie-chart
 * method combines the stored cash figure for the given day with loan principal and interest
 * computed across open bills. The line-chart method sums other-transaction amounts by type for the
 * previous and current month and adds interest from bills closed in each month. It also produces
 * one entry per calendar day of the current month. Each call opens its own data context and reads
 * only; nothing is shared between the two methods.
 */
using Tools = Super.Base.Util.Tools;
using Super.Account.Manager.Common;
using Super.Account.Manager.Data;
using Super.Account.Manager.Data.Loan;
using Super.Account.Manager.Entity;
using Super.Base.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;
using System.Transactions;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        public static List<DashboardInfo> GetDashboardPieChartData(DateTime currentDate)
        {
            AxiomDataContext dbContext = new AxiomDataContext();

            decimal inProcessIncome = 0;
            decimal outProcessIncome = 0;
            decimal totalInAmount = 0;
            decimal totalOutAmount = 0;
            decimal beginAmount = 0;
            List<DashboardInfo> retList = new List<DashboardInfo>();

            // Matches the day's cash record by exact equality with currentDate; when several rows
            // match, only the first row's CashAmount is used, and with none the starting figure
            // stays 0.
            var beginAmountInfo = dbContext.DailyInfos.Where(f => f.DailyInfoID == currentDate).ToList();

            if (beginAmountInfo != null && beginAmountInfo.Count > 0)
            {
                beginAmount = Tools.ConvertObjectToDecimal(beginAmountInfo[0].CashAmount);
            }

            // The query runs when the loop enumerates it, so bills are read from the database at
            // that point rather than here.
            var beHdrInfo = dbContext.BillHdrs.Where(f => f.Status == ConstantDefault.BS_INPROCESS || f.Status == ConstantDefault.BS_NORMAL);

            foreach (var bill in beHdrInfo)
            {
                // Net principal still lent, e.g. LoanAmount 1000 with GiveAmount 300 gives 700.
                decimal loanAmount = bill.LoanAmount - bill.GiveAmount;
                // Interest runs from BeginDate to FinishDate when one is set, otherwise to
                // EndDate, with rates and limits taken from the bill and the global Configuration.
                decimal interestAmount = Tools.CalcInterestAmountNew(bill.CalcType, bill.RateCalcType, bill.Status, (DateTime)bill.BeginDate, bill.FinishDate.HasValue ? (DateTime)bill.FinishDate : bill.EndDate
                                , bill.LoanAmount, bill.GiveAmount, bill.MonthRate, bill.DayRate, bill.LoanDay,
                                Configuration.RateTotal, Configuration.LoanLossCalculateType, bill.LostDayRate, bill.BillMoney - bill.GiveBillMoney, Configuration.DatabaseName, Configuration.SalePriceWithNoRate, bill.GoodsGroupID, Configuration.MinInterestAmount);

                // Because of the status filter above, the else branch only receives BS_NORMAL
                // bills.
                if (bill.Status == ConstantDefault.BS_INPROCESS)
                {
                    totalInAmount += loanAmount;
                    inProcessIncome += interestAmount;
                }
                else
                {
                    totalOutAmount += loanAmount;
                    outProcessIncome += interestAmount;
                }
            }

            // The five entries are always added in this fixed order with fixed labels, so a chart
            // bound to this list sees the same slices every time.
            retList.Add(new DashboardInfo { ArgumentId = "បុកម្លាង", ArgumentValue = beginAmount });
            retList.Add(new DashboardInfo { ArgumentId = "ប្រាក់បញ្ចូលសរុប", ArgumentValue = totalInAmount });
            retList.Add(new DashboardInfo { ArgumentId = "ផលចំណេញក្នុងដំណើរការ", ArgumentValue = inProcessIncome });
            retList.Add(new DashboardInfo { ArgumentId = "ប្រាក់ចេញរសរុប", ArgumentValue = totalOutAmount });
            retList.Add(new DashboardInfo { ArgumentId = "ផលចំណេញសរុប", ArgumentValue = outProcessIncome });
            return retList;
        }

        public static CustomCollection GetDashboardLineChartData(DateTime currentDate)
        {
            AxiomDataContext dbContext = new AxiomDataContext();

            decimal inProcessIncome = 0;
            decimal outProcessIncome = 0;
            decimal totalInAmount = 0;
            decimal totalOutAmount = 0;
            decimal beginAmount = 0;

            decimal allMonthInAmount = 0;
            decimal allMonthOutAmount = 0;
            decimal allMonthIncomeAmount = 0;

            decimal allOutInAmount = 0;

            decimal allIncomeAmount = 0;
            decimal allLoanOutAmount = 0;
            decimal allInterestLoanAmount = 0;
            decimal allDayInterestLoanAmount = 0;
            decimal allSalesAmount = 0;

            // AddMonths clamps to the last valid day, for example from the 31st into a 30-day
            // month; only Year and Month are read afterwards, so the clamped day has no effect.
            DateTime beforeDate = currentDate.AddMonths(-1);

            var tranBeginInfo = dbContext.OtherTransactions.Where(f => f.BillDate.Year == beforeDate.Year && f.BillDate.Month == beforeDate.Month).OrderBy(f => f.BillDate).ToList();
            // Both bill lists require BS_CLOSED status and differ only by the month of FinishDate:
            // the previous month here and the current month below.
            var beHdrInfoOut = dbContext.BillHdrs.Where(f => f.Status == ConstantDefault.BS_CLOSED && f.FinishDate.Value.Year == beforeDate.Year && f.FinishDate.Value.Month == beforeDate.Month).ToList();

            var tranBeginInOutInfo = dbContext.OtherTransactions.Where(f => f.BillDate.Year == currentDate.Year && f.BillDate.Month == currentDate.Month).OrderBy(f => f.BillDate).ToList();
            var beHdrInfoInProcess = dbContext.BillHdrs.Where(f => f.Status == ConstantDefault.BS_CLOSED && f.FinishDate.Value.Year == currentDate.Year && f.FinishDate.Value.Month == currentDate.Month).ToList();


            // Previous-month transaction totals are split by type code; a type with no rows sums
            // to 0.
            beginAmount = Tools.ConvertObjectToDecimal(tranBeginInfo.Where(f => f.Type == ConstantDefault.ST_IN).Sum(f => f.Amount));
            totalInAmount = Tools.ConvertObjectToDecimal(tranBeginInfo.Where(f => f.Type == ConstantDefault.ST_INCOME).Sum(f => f.Amount));
            totalOutAmount = Tools.ConvertObjectToDecimal(tranBeginInfo.Where(f => f.Type == ConstantDefault.ST_OUT).Sum(f => f.Amount));
            outProcessIncome = Tools.ConvertObjectToDecimal(tranBeginInfo.Where(f => f.Type == ConstantDefault.ST_OTHER_INCOME).Sum(f => f.Amount));

            allOutInAmount = Tools.ConvertObjectToDecimal(tranBeginInOutInfo.Where(f => f.Type == ConstantDefault.ST_IN).Sum(f => f.Amount));

            inProcessIncome = Tools.ConvertObjectToDecimal(tranBeginInOutInfo.Where(f => f.Type == ConstantDefault.ST_INCOME).Sum(f => f.Amount));

            // Stored interest of bills closed last month, which is added to that month's begin
            // figure below.
            allIncomeAmount = Tools.ConvertObjectToDecimal(beHdrInfoOut.Sum(f => f.InterestAmount));
            allInterestLoanAmount = Tools.ConvertObjectToDecimal(beHdrInfoInProcess.Sum(f => f.InterestAmount));

            List<DashboardInfo> retList = new List<DashboardInfo>();



            #region //getOutTransaction
            // Produces one entry for each day of currentDate's month, so a 30-day month yields 30
            // entries including days with no activity.
            for (int i = 1; i <= DateTime.DaysInMonth(currentDate.Year, currentDate.Month); i++)
            {
                // The date is built from year, month and day text and parsed back into a DateTime
                // at midnight.
                DateTime criteriaDate = DateTime.Parse(String.Format("{0}-{1}-{2}", currentDate.Year, currentDate.Month, i));
                // The equality test only matches transactions whose BillDate is exactly that
                // midnight value. allMonthInAmount can therefore differ from allOutInAmount, which
                // sums every ST_IN row in the month.
                decimal curInMonthAmount = Tools.ConvertObjectToDecimal(tranBeginInOutInfo.Where(f => f.BillDate == criteriaDate && f.Type == ConstantDefault.ST_IN).Sum(f => f.Amount));
                decimal curOutMonthAmount = Tools.ConvertObjectToDecimal(tranBeginInOutInfo.Where(f => f.BillDate == criteriaDate && f.Type == ConstantDefault.ST_OUT).Sum(f => f.Amount));

                decimal dayIncomeAmount = Tools.ConvertObjectToDecimal(tranBeginInOutInfo.Where(f => f.BillDate == criteriaDate && f.Type == ConstantDefault.ST_INCOME).Sum(f => f.Amount));
                // The three closed-bill sums match on FinishDate's calendar day only, so the time
                // of day does not matter.
                decimal dayLoanOutAmount = Tools.ConvertObjectToDecimal(beHdrInfoInProcess.Where(f => f.FinishDate.Value.Year == criteriaDate.Year && f.FinishDate.Value.Month == criteriaDate.Month && f.FinishDate.Value.Day == criteriaDate.Day).Sum(f => f.GiveBillMoney));
                decimal dayInterestLoanAmount = Tools.ConvertObjectToDecimal(beHdrInfoInProcess.Where(f => f.FinishDate.Value.Year == criteriaDate.Year && f.FinishDate.Value.Month == criteriaDate.Month && f.FinishDate.Value.Day == criteriaDate.Day).Sum(f => f.InterestAmount));
                decimal daySalesAmount = Tools.ConvertObjectToDecimal(beHdrInfoInProcess.Where(f => f.FinishDate.Value.Year == criteriaDate.Year && f.FinishDate.Value.Month == criteriaDate.Month && f.FinishDate.Value.Day == criteriaDate.Day).Sum(f => f.BillMoney));

                // The daily entry holds income, given bill money, interest and bill money, but not
                // the ST_IN/ST_OUT amounts. Those amounts only feed the month totals.
                retList.Add(new DashboardInfo { InvDate = criteriaDate, IncomeAmount = dayIncomeAmount, OutcomeAmount = dayLoanOutAmount, InterestLoanAmount = dayInterestLoanAmount, SalesAmount = daySalesAmount });

                allMonthInAmount += curInMonthAmount;
                allMonthOutAmount += curOutMonthAmount;
                allMonthIncomeAmount += dayIncomeAmount;
                allLoanOutAmount += dayLoanOutAmount;
                allDayInterestLoanAmount += dayInterestLoanAmount;

                allSalesAmount += daySalesAmount;
            }

            #endregion

            CustomCollection retContainer = new CustomCollection();
            HashMap retHash = new HashMap();

            // Example: last month ST_INCOME 500, ST_OUT 200 and closed-bill interest 50 give 350.
            retHash.Put("BeginAmount", (totalInAmount - totalOutAmount) + allIncomeAmount);
            // The value stored under each key is exactly the variable shown, regardless of the
            // key's wording. Readers of the map must use these key strings.
            retHash.Put("InProgressAmount", beginAmount);
            retHash.Put("InCome", allOutInAmount);
            retHash.Put("TotalLoanOut", inProcessIncome);
            retHash.Put("TotalLoanIn", outProcessIncome);


            // Uses the day-matched ST_IN/ST_OUT totals from the loop plus interest on bills closed
            // this month. Example: 800 in, 300 out, 40 interest gives 540.
            retHash.Put("AllBeginAmount", (allMonthInAmount - allMonthOutAmount) + allInterestLoanAmount);
            retHash.Put("AllOutIncomeAmount", allMonthIncomeAmount);
            retHash.Put("AllOutLendAmount", allLoanOutAmount);
            retHash.Put("AllOutIncomeLendAmount", allDayInterestLoanAmount);
            retHash.Put("AllOutSalesAmount", allSalesAmount);

            // The map goes into object slot 0 and the daily list into list slot 0, and callers
            // read them back from those indices.
            retContainer.SetObject<HashMap>(0, retHash);
            retContainer.SetListObject<DashboardInfo>(0, retList);

            return retContainer;
        }
    }
}
