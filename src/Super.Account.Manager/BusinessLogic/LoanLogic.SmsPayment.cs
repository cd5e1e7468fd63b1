/*
 * Summarizes sent SMS messages for billing, over a window from midnight of the earliest bill date
 * to 23:59:59 on the last day of the previous month. The history method groups messages in that
 * window by calendar month, newest first, and prices the counts at Tools.SMS_UNIT_PRICE. The count
 * method returns how many sent messages in the same window are marked unpaid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using Super.Account.Manager.Data.Loan;
using Super.Base.Util;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {

        public static List<SmsMessageMonthInfo> GetSmsPaymentHistory()
        {
            AxiomDataContext db = new AxiomDataContext();
            // If BillHdrs has no rows, Min over a non-nullable date has no value to return and
            // throws.
            DateTime beginDate = db.BillHdrs.Min(x => x.BillDate).Date;
            beginDate = new DateTime(beginDate.Year, beginDate.Month, beginDate.Day, 0, 0, 0);
            DateTime tDate = DateTime.Today.AddMonths(-1);
            
            // Day 1 of last month plus one month minus one day gives last month's final day, so a
            // call made in March ends the window on the last day of February at 23:59:59.
            DateTime endDate = new DateTime(tDate.Year, tDate.Month, 1, 23, 59, 59);
            endDate = endDate.AddMonths(1).AddDays(-1);

            // The month label is not zero-padded (month 3 gives "20233", month 11 gives "202311"),
            // so ordering uses the numeric year*100+month key instead. Only Status 1 counts as
            // sent, and paid requires both Status 1 and IsPaid "Y".
            var list = db.SmsMessages.Where(s => s.SentDate >= beginDate && s.SentDate <= endDate)
                .Select(s => new
                {
                    s.Status,
                    s.SentCount,
                    s.IsPaid,
                    SentDateMonth = ("" + s.SentDate.Year + "" + s.SentDate.Month),
                    SentDateMonthSort = ((s.SentDate.Year * 100) + s.SentDate.Month)
                }).GroupBy(x => new { x.SentDateMonth, x.SentDateMonthSort })
                .OrderByDescending(x => x.Key.SentDateMonthSort)
                .Select(x => new
                {
                    SmsCount = x.Sum(y => (y.Status == 1 ? 1 : 0)),
                    SmsNotSendCount = x.Sum(y => (y.Status == 1 ? 0 : 1)),
                    SmsPaidCount = x.Sum(y => (y.Status == 1 && y.IsPaid == "Y" ? 1 : 0)),
                    SentDateMonth = x.Key.SentDateMonth
                }).ToList();

            List<SmsMessageMonthInfo> infoList = new List<SmsMessageMonthInfo>();
            foreach (var item in list)
            {
                SmsMessageMonthInfo sinfo = new SmsMessageMonthInfo()
                {
                    Month = item.SentDateMonth,
                    SmsCount = item.SmsCount,
                    SmsNotSendCount = item.SmsNotSendCount,
                    SmsPaidCount = item.SmsPaidCount,
                    PaymentSmsAmount = (item.SmsCount * Tools.SMS_UNIT_PRICE),
                    PaidSmsAmount = (item.SmsPaidCount * Tools.SMS_UNIT_PRICE)
                };
                infoList.Add(sinfo);
            }

            return infoList;
        }

        public static int GetSmsPaymentInfo()
        {
            AxiomDataContext db = new AxiomDataContext();
            DateTime beginDate = db.BillHdrs.Min(x => x.BillDate).Date;
            beginDate = new DateTime(beginDate.Year, beginDate.Month, beginDate.Day, 0, 0, 0);

            DateTime tDate = DateTime.Today.AddMonths(-1);
            DateTime endDate = new DateTime(tDate.Year, tDate.Month, 1, 23, 59, 59);
            endDate = endDate.AddMonths(1).AddDays(-1);
            // Only IsPaid "N" is counted, so a value other than "Y" or "N" is in neither this
            // count nor the paid totals.
            return db.SmsMessages.Where(a => a.IsPaid == "N" && a.Status == 1 && a.SentDate >= beginDate && a.SentDate <= endDate).Count();
        }
    }
}
