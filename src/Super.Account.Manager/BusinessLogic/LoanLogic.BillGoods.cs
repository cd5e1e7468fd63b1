/*
 * Reads the non-deleted goods of a bill header together with their detail values, and works out
 * the borrower display fields, the number of days to charge and the overdue days for a loan
 * payment record. CalculateLoanAmount works only on the first entry of the list it is given and
 * returns that same list. It fills the borrower and goods-group names from the data context,
 * derives elapsed and overdue days from the header dates and the given date, then adjusts the
 * charged days (and in some branches the header's MonthRate and DayRate) by configured database
 * name and the header's calculation settings.
 */
using Super.Account.Manager.Common;
using Super.Account.Manager.Data.Loan;
using Super.Account.Manager.Entity.Loan;
using Super.Base.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using Tools = Super.Base.Util.Tools;

namespace Super.Account.Manager.BusinessLogic
{
    /// <summary>
    /// 借款合同的業務邏輯類
    /// </summary>
    public partial class LoanLogic
    {
        /// <summary>
        /// Returns the goods of one bill header whose Status is not "Deleted", ordered by GoodsID,
        /// each with its DetailValues list filled.
        /// </summary>
        public static List<BillGoods> GetBillGoods(int billHdrId)
        {
            AxiomDataContext context = new AxiomDataContext();
            List<BillGoods> list = (from a in context.BillGoods
                                    where a.BillHdrID == billHdrId
                                          &&
                                          !"Deleted".Equals(a.Status)
                                    orderby a.GoodsID
                                    select a).ToList();

            foreach (var billGood in list)
            {
                // Runs one extra query per goods row, so a bill with n goods costs n+1 queries.
                billGood.DetailValues = context.BillGoodsDetailValues.Where(p => p.BillGoodsID == billGood.BillGoodsID).ToList();
            }
            return list;
        }

        /// <summary>
        /// Expects at least one entry, since list[0] is read without a check; nowDate is the date
        /// the days are counted up to.
        /// </summary>
        private static List<LoanPaymentInfo> CalculateLoanAmount(List<LoanPaymentInfo> list, AxiomDataContext context, DateTime nowDate)
        {
            LoanPaymentInfo billHdr = list[0];

            // Borrower fields stay unset when no borrower matches the header's RegisterNo.
            var borrower = context.Borrowers.FirstOrDefault(p => p.RegNo == billHdr.BillHdr.RegisterNo);
            if (borrower != null)
            {
                billHdr.BorrowerName = string.Format("{0}{1}", borrower.LastName, borrower.Name);
                billHdr.BorrowerPhone = string.Format("{0}{1}", borrower.Phone1, string.IsNullOrEmpty(borrower.Phone2) ? "" : "／" + borrower.Phone2);
            }
            var goodsGroup = context.GoodsGroups.FirstOrDefault(p => p.GoodsGroupID == billHdr.BillHdr.GoodsGroupID);
            if (goodsGroup != null)
                billHdr.GoodsGroupName = goodsGroup.Name;

            // billHdr.LoanDay holds elapsed days, while billHdr.BillHdr.LoanDay holds the contract
            // term; the branches below compare and mix the two.
            int loandays = Tools.DateDiffDay(billHdr.BillHdr.BeginDate.Value, nowDate);
            billHdr.LoanDay = loandays;
            // Positive only once nowDate is past EndDate, e.g. EndDate 10 days ago gives 10.
            var lostdays = Tools.DateDiffDay(billHdr.BillHdr.EndDate, nowDate);

            if (lostdays > 0)
            {
                if (!Configuration.RateOverDue)
                {
                    // Skips the cap only when the database is "o70001" and LostDayRate is 0.
                    if ((Configuration.DatabaseName == "o70001"
                        && billHdr.BillHdr.LostDayRate == 0) == false)
                    {
                        // Caps charged days at EndDate: 40 elapsed with 10 overdue charges 30.
                        billHdr.LoanDay = loandays - lostdays;
                    }
                }
            }
            else
            {
                lostdays = 0;
            }

            // Recomputed from loandays, so it gives the same result whether or not the cap above
            // already ran.
            if (Configuration.DatabaseName == "o60001" && billHdr.GoodsGroupName.Contains("精品錶"))
            {
                billHdr.LoanDay = loandays - lostdays;
            }
            if (billHdr.BillHdr.CalcType == "2" && billHdr.BillHdr.RateCalcType == "天")
            {
                if (Configuration.DatabaseName.Contains("o70001"))
                {
                    if (billHdr.BillHdr.LoanDay == 7 || billHdr.BillHdr.LoanDay == 14)
                    {
                        if (billHdr.BillHdr.LostDayRate == 0)
                        {
                            // Rounds elapsed days up to whole weeks at 4 per week: 10 days gives
                            // i=1, not a multiple of 7, so 14 days at rate 8; 7 days gives i=0
                            // after the decrement, so 7 days at rate 4.
                            int i = (billHdr.LoanDay / 7);

                            if (billHdr.LoanDay % 7 == 0)
                            {
                                i = i - 1;
                            }
                            int chargedDays = (i + 1) * 7;

                            int chargedRate = (i + 1) * 4;

                            billHdr.LoanDay = chargedDays;
                            billHdr.BillHdr.MonthRate = chargedRate;
                            billHdr.BillHdr.DayRate = 0.5741M;
                        }
                        else
                        {
                            // With a non-zero LostDayRate, a 14-day term charges 7 days at rate 4
                            // when at most 7 have elapsed, otherwise 14 days at rate 8; a 7-day
                            // term always charges 7.
                            if (billHdr.BillHdr.LoanDay == 14)
                            {
                                if (billHdr.LoanDay <= 7)
                                {
                                    billHdr.LoanDay = 7;
                                    billHdr.BillHdr.MonthRate = 4;
                                    billHdr.BillHdr.DayRate = 0.5741M;
                                }
                                else
                                {
                                    billHdr.LoanDay = 14;
                                    billHdr.BillHdr.MonthRate = 8;
                                    billHdr.BillHdr.DayRate = 0.5741M;
                                }
                            }
                            else
                            {
                                billHdr.LoanDay = 7;
                                billHdr.BillHdr.MonthRate = 4;
                                billHdr.BillHdr.DayRate = 0.5741M;
                            }
                        }

                    }
                }
                else
                {
                    // A loan settled on its start day is charged 1 day.
                    if (billHdr.LoanDay == 0)
                    {
                        billHdr.LoanDay = 1;
                    }
                    else if (Configuration.DatabaseName.Contains("o90001") ||
                        Configuration.DatabaseName.Contains("o80001") ||
                        Configuration.DatabaseName.Contains("o60001") ||
                        Configuration.DatabaseName.Contains("车行-360225"))
                    {
                        // For these named databases, loans of at most 250000 are charged at least
                        // 14 days; the later branches are not reached for them.
                        if (new string[] { "车营-263021", "车营-373884", "车宿-253035", "车行-360225", "车行-199021" }.Contains(Configuration.DatabaseName) && (billHdr.BillHdr.LoanAmount <= 250000))
                        {
                            if (billHdr.LoanDay < 14)
                            {
                                billHdr.LoanDay = 14;
                            }
                        }
                        else if (billHdr.LoanDay < 7)
                        {
                            billHdr.LoanDay = 7;
                            // Rates are replaced only for groups whose name lacks "精品錶"; the first
                            // named database gets its own pair.
                            if (billHdr.GoodsGroupName.Contains("精品錶") == false)
                            {
                                billHdr.BillHdr.MonthRate = 2.1M;
                                billHdr.BillHdr.DayRate = 0.3M;
                                if (Configuration.DatabaseName.Contains("车营-263021"))
                                {
                                    billHdr.BillHdr.MonthRate = 5;
                                    billHdr.BillHdr.DayRate = 0.7143M;
                                }
                            }
                        }
                        else if (Configuration.DatabaseName.Contains("o60001") && (billHdr.BillHdr.LoanDay <= 14))
                        {
                            billHdr.LoanDay = 14;
                        }
                    }
                    else if (!Configuration.DatabaseName.Contains("当-330610") && (!Configuration.DatabaseName.Contains("典当-247318") || billHdr.BillHdr.LoanDay != 30))
                    {
                        // Charges the full contract term instead of elapsed days, except for the
                        // two excluded databases (the second only when its term is 30).
                        billHdr.LoanDay = billHdr.BillHdr.LoanDay;
                    }
                }
            }
            else if ((billHdr.BillHdr.RateCalcType == "天") && Configuration.DatabaseName.Contains("车营-342787") && (billHdr.LoanDay < billHdr.BillHdr.LoanDay))
            {
                // Raises charged days to the contract term when fewer have elapsed.
                billHdr.LoanDay = billHdr.BillHdr.LoanDay;
            }

            // Zero when the loan is not yet past EndDate, because of the reset above.
            billHdr.LossDay = lostdays;
            return list;
        }
    }
}
