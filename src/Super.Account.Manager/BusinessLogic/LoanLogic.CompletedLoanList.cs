/*
 * Builds the report of closed loan contracts whose finish date falls within a chosen day range.
 * Three LINQ queries are stacked on one data context: bill headers filtered by a completed or sold
 * status and finish date are joined to their goods group, then to the borrower by register number,
 * then to "FinishLoan" payment history rows. Nothing runs until the final ToList, which executes
 * the composed query and sorts by finish date. Every join is an inner join, so a contract lacking
 * any matching row is dropped, and several matches produce several rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.Data.Loan;
using System.Data;
using System.Security.Cryptography;
using System.Transactions;
using System.Data.SqlClient;
using System.Data.OleDb;
using Super.Base.Util;
using Super.Account.Loans;
using Super.Account.Manager.BusinessLogic;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {

        #region รายการสัญญาครบกำหนดแล้ว

        /// <summary>
        /// Both bounds are inclusive whole days: picking the 3rd to the 5th covers the 3rd at
        /// 00:00:00 through the 5th at 23:59:59, and picking one day for both covers that whole
        /// day. If endDate falls on an earlier day than beginDate, no header can match and the list
        /// comes back empty.
        /// </summary>
        public static List<LoanListDataClosed> GetCompletedLoanList(DateTime beginDate, DateTime endDate)
        {
            // This instance is never filled; the method returns the list built by ToList.
            List<LoanListDataClosed> loanList = new List<LoanListDataClosed>();
            // The queries below are deferred, so this context must stay usable until the ToList at
            // the end runs them.
            AxiomDataContext db = new AxiomDataContext();
            // Dropping the time part makes a beginDate like 14:30 still include contracts finished
            // earlier that same day.
            beginDate = new DateTime(beginDate.Year, beginDate.Month, beginDate.Day, 0, 0, 0); // วันที่เราเลือกเป็นค่าเริ่มต้น
            endDate = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59); // วันที่เราเลือก เวลา 23:59:59

            // สถานะของสัญญาที่ถือว่าครบกำหนดแล้ว
            List<string> completedStatus = new List<string>
            {
                LoanBase.COMPLETE_STATUS_CODE , //ครบตามสัญญา
                LoanBase.SOLD_STATUS_CODE       //ขาย
            };

            //กรอง รหัสตาม completedStatus และกรองช่วงวันที่ตาม FinishDate
            var listBill = from hdr in db.BillHdrs
                           where completedStatus.Contains(hdr.Status) &&
                               hdr.FinishDate >= beginDate &&
                               hdr.FinishDate <= endDate
                           //join ประเภทสินค้า รหัส
                           join goodsGroup in db.GoodsGroups on hdr.GoodsGroupID equals goodsGroup.GoodsGroupID
                           select new LoanListDataClosed
                           {
                               // A header is kept only if its GoodsGroupID matches a goods group;
                               // the group name is copied so later steps need not join again.
                               BillHdrID = hdr.BillHdrID,
                               BillNo = hdr.BillNo,
                               RegNo = hdr.RegisterNo,
                               GoodsGroupID = hdr.GoodsGroupID,
                               GoodsGroupName = goodsGroup.Name,
                               GoodsName = hdr.GoodsName,
                               FinishDate = hdr.FinishDate,
                               LoanAmount = hdr.LoanAmount
                           };

            //join ผู้กู้
            var joinBorrower = from hdr in listBill
                               join bor in db.Borrowers on hdr.RegNo equals bor.RegNo
                               select new LoanListDataClosed
                               {
                                   // Borrowers are matched on the header's register number;
                                   // headers with no borrower are dropped, and a number shared by
                                   // two borrower rows yields two rows.
                                   BillHdrID = hdr.BillHdrID,
                                   BillNo = hdr.BillNo,
                                   RegNo = hdr.RegNo,
                                   GoodsGroupID = hdr.GoodsGroupID,
                                   GoodsGroupName = hdr.GoodsGroupName,
                                   GoodsName = hdr.GoodsName,
                                   FinishDate = hdr.FinishDate,
                                   LoanAmount = hdr.LoanAmount,
                                   FirstName = bor.Name,
                                   LastName = bor.LastName
                               };

            // อ่าน ข้อมูลการชำระเงินของสัญญา
            var listPayment = from pay in db.PaymentHistories
                              where pay.HistoryType.Equals("FinishLoan") //ประเภทชำระปิดบัญชี
                              //join กับ ข้อมูลสัญญาและผู้กู้
                              join joinB in joinBorrower on pay.BillHdrID equals joinB.BillHdrID
                              select new LoanListDataClosed
                              {
                                  // One row per "FinishLoan" payment, so a completed contract
                                  // without such a payment is left out, and one with two of them
                                  // appears twice.
                                  BillHdrID = joinB.BillHdrID,
                                  BillNo = joinB.BillNo,
                                  RegNo = joinB.RegNo,
                                  GoodsGroupID = joinB.GoodsGroupID,
                                  GoodsGroupName = joinB.GoodsGroupName,
                                  GoodsName = joinB.GoodsName,
                                  FinishDate = joinB.FinishDate,
                                  LoanAmount = joinB.LoanAmount,
                                  FirstName = joinB.FirstName,
                                  LastName = joinB.LastName,
                                  // ข้อมูลการชำระ
                                  PaymentAmount = pay.PaymentAmount, //ยอดเงินที่ชำระ (ยอดชำระปิดบัญชี)
                                  PaymentInterestAmount = pay.PaymentInterestAmount,//ยอดดอกเบี้ย
                                  PaymentLossAmount = pay.PaymentLossAmount,//ค่าเสียหาย
                                  PaymentBillMoney = pay.BillMoney,//รายการหนังสือรับเงิน
                                  PaymentBillMoneyLoss = pay.BillMoneyLoss,//ค่าเสียหาย
                              };

            // เรียงลำดับ ตาม  FinishDate
            return listPayment.OrderBy(e => e.FinishDate).ToList();
        }

        #endregion 

    }
}
