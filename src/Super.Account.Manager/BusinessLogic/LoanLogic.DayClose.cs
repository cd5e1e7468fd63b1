/*
 * Closes one business day and opens the next. The stored day row is loaded by DailyInfoID, and the
 * method throws if that row is missing, already closed, or if the previous day's row exists but is
 * still open. Otherwise it marks the day closed, carries its CashAmount into the next day's row
 * (creating that row if needed), recounts overdue loans as of the next day, flags overdue bills
 * and raises each borrower's overdue count, and moves every UserLog into ArchiveUserLogs. Every
 * change is tracked by one AxiomDataContext and written by the single SubmitChanges at the end, so
 * an exception before that point saves nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.Common;
using Super.Account.Manager.Entity.Loan;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        public static void SetDailyInfoClose(DailyInfo dailyInfo)
        {
            AxiomDataContext dc = new AxiomDataContext();
            //check if already closed
            List<DailyInfo> dailyInfos;
            dailyInfos = dc.DailyInfos.Where(B => B.DailyInfoID == dailyInfo.DailyInfoID).ToList();
            if (dailyInfos.Count == 0)
            {
                throw new Exception(
                    $"ไม่พบวันที่ทำการ {dailyInfo.DailyInfoID}, ไม่สามารถปิดวันได้");
            }

            // IsCloseDay is a char flag, and only 'Y' counts as closed.
            if (dailyInfos[0].IsCloseDay == 'Y')
            {
                throw new Exception(
                    $"วันที่ {dailyInfo.DailyInfoID} ปิดการทำงานแล้ว, ไม่สามารถปิดซ้ำได้");
            }

            //check if เหลือเเค่วันปัจจุบัน 
            var dailyInfoYesterday = dc.DailyInfos.Where(B => B.DailyInfoID == dailyInfo.DailyInfoID.AddDays(-1)).ToList();
            // Only the day immediately before is checked, and if no row exists for that day, the
            // close goes ahead.
            if (dailyInfoYesterday != null && dailyInfoYesterday.Count > 0)
            {
                if (dailyInfoYesterday[0].IsCloseDay != 'Y')
                {
                    throw new Exception(
                        $"วันที่ {dailyInfoYesterday[0].DailyInfoID.ToString("dd/MM/yyyy")} ยังไม่ปิดวัน กรุณาปิดวันก่อน");
                }
            }

            // The changes go to the loaded row, and the caller's object supplies only its ID and
            // CloseNote.
            dailyInfos[0].IsCloseDay = 'Y';
            dailyInfos[0].CloseNote = dailyInfo.CloseNote;
            dailyInfos[0].ModifiedBy = StartupInfo.CurrentUser.UserID;
            dailyInfos[0].ModifiedDate = DateTime.Now;

            DateTime newDailyInfoID = dailyInfo.DailyInfoID.AddDays(1);
            //find next day in DailyInfos
            var newDailyInfo =
                dc.DailyInfos.Where(B => B.DailyInfoID == newDailyInfoID).ToList();
            DailyInfo nextDailyInfo = new DailyInfo();
            // If the next day's row exists, CashAmount is added to its BeginBalance. If it does
            // not, BeginBalance is set instead. CashAmount is then added again, to its CashAmount,
            // in both cases. For example, closing with 500 into an existing row holding 1000 and
            // 200 gives 1500 and 700.
            if (newDailyInfo.Count > 0)
            {
                nextDailyInfo = newDailyInfo[0];
                nextDailyInfo.BeginBalance += dailyInfos[0].CashAmount;
            }
            else
            {
                nextDailyInfo.DailyInfoID = dailyInfo.DailyInfoID.AddDays(1);
                nextDailyInfo.BeginBalance = dailyInfos[0].CashAmount;
                nextDailyInfo.CreatedBy = StartupInfo.CurrentUser.UserID;
                nextDailyInfo.CreatedDate = DateTime.Now;
            }

            nextDailyInfo.ModifiedBy = StartupInfo.CurrentUser.UserID;
            nextDailyInfo.ModifiedDate = DateTime.Now;
            nextDailyInfo.CashAmount += dailyInfos[0].CashAmount;

            // Statuses are compared exactly here, and BeginDate must be no later than the next
            // day. For example, EndDate the 10th with WaitDay 3 gives the 13th, which is counted
            // when the next day is the 14th but not when it is the 13th.
            var closedUpLoans = dc.BillHdrs.Count(
                B => B.Status != "D" && B.Status != "C" && B.Status != "W" && B.Status != "S" && B.Status != "T" && B.BeginDate <= newDailyInfoID
                     && B.EndDate.AddDays((double)B.WaitDay) < newDailyInfoID);

            //find overdue loans
            var deadLoanCount = dc.BillHdrs.Count(
                B => !B.Status.Contains("D") && !B.Status.Contains("C") && !B.Status.Contains("W") && !B.Status.Contains("S") && !B.Status.Contains("T")
                     && B.EndDate.AddDays((double)B.WaitDay) < newDailyInfoID);

            // deadLoanCount matches statuses by substring and has no BeginDate condition, so it
            // can differ from closedUpLoans.
            nextDailyInfo.LossLoanCount = closedUpLoans;
            nextDailyInfo.DeadLoanCount = deadLoanCount;

            // This uses the same filter as deadLoanCount but loads the rows so their status can be
            // changed.
            var overDueLoans = dc.BillHdrs.Where(
                B => !B.Status.Contains("D") && !B.Status.Contains("C") && !B.Status.Contains("W") && !B.Status.Contains("S") && !B.Status.Contains("T")
                     && B.EndDate.AddDays((double)B.WaitDay) < newDailyInfoID).ToList();

            string[] noBorrowers = new[] {"02", "09"};     
            if (overDueLoans.Count > 0)
            {
                foreach (BillHdr billHdr in overDueLoans)
                {
                    // Bills of these loan types keep their status and add nothing to any
                    // borrower's count.
                    if(noBorrowers.Contains(billHdr.LoanType)) continue;
                    
                    billHdr.Status = Constants.LOAN_STATUS_OVERDUE;

                    //increase the borrower's overdue loan count by one
                    var findBorrowers =
                        dc.Borrowers.Where(B => B.RegNo == billHdr.RegisterNo).ToList();
                    // Only the first borrower with a matching RegNo is incremented.
                    if (findBorrowers.Count > 0)
                    {
                        findBorrowers[0].OverdueLoanCount++;
                    }
                }
            }

            // A new row must be queued for insert, while an existing one is already tracked by the
            // context.
            if (newDailyInfo.Count == 0)
            {
                dc.DailyInfos.InsertOnSubmit(nextDailyInfo);
            }

            // Every UserLog row is taken, whatever its date.
            var userLogsToDelet = dc.UserLogs.ToList();

            if (userLogsToDelet != null && userLogsToDelet.Count > 0)
            {
                List<ArchiveUserLog> archiveUserLogs = new List<ArchiveUserLog>();
                foreach (var userLog in userLogsToDelet)
                {
                    var log = new ArchiveUserLog()
                    {
                        UserLogId = userLog.UserLogId,
                        UserId = userLog.UserId,
                        LogDate = userLog.LogDate,
                        LogDateTime = userLog.LogDateTime,
                        LogType = userLog.LogType,
                        TimeServer = userLog.TimeServer
                    };
                    archiveUserLogs.Add(log);
                }

                dc.ArchiveUserLogs.InsertAllOnSubmit(archiveUserLogs);
                dc.UserLogs.DeleteAllOnSubmit(userLogsToDelet);
            }


            dc.SubmitChanges();


        }
    }
}
