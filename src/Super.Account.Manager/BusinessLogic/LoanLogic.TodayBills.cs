/*
 * Builds the bill lists shown for loans: today's activity, which mixes new loans and repayments,
 * and one borrower's full bill history. For today's list, bill headers created today are joined to
 * their goods group and labelled "新規". Bill details created today are joined to their header, then
 * to the goods group, and labelled "返済". Each half is cut to ten rows, merged, sorted again and
 * cut to ten.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        public static List<Super.Account.Manager.Data.Loan.LoanListData> GetTodayBillList()
        {
            // DateTime.Now is local time, and only year, month and day are compared below, so a
            // row created at any hour today matches.
            var today = DateTime.Now;
            // Each call opens its own data context, so nothing is shared between calls.
            var db = new AxiomDataContext();

            Table<BillHdr> billTable = db.BillHdrs;
            Table<GoodsGroup> goodsGroupTable = db.GoodsGroups;

            // The inner join drops bills with no matching goods group. Nothing runs against the
            // database until ToList, which fetches at most the ten newest by creation time.
            var loanList = billTable.Where(bill => bill.CreatedDate.Year == today.Year && bill.CreatedDate.Month == today.Month && bill.CreatedDate.Day == today.Day).Join(
                goodsGroupTable,
                    bill => bill.GoodsGroupID,
                    goodsGroup => goodsGroup.GoodsGroupID,
                    (bill, goodsGroup) => new Super.Account.Manager.Data.Loan.LoanListData
                    {
                        BillHdrID = bill.BillHdrID,
                        BillDate = bill.CreatedDate,
                        BillNo = bill.BillNo,
                        GoodsGroupName = goodsGroup.Name,
                        LoanAmount = bill.LoanAmount,
                        LoanType = "新規",
                    })
                .OrderByDescending(loan => loan.BillDate)
                .Take(10)
                .ToList();

            Table<BillDtl> paymentTable = db.BillDtls;
            // Rows are selected by the detail's creation date, but BillDate is later filled from
            // PaymentDate. A detail created today with an earlier payment date is kept, yet it
            // sorts by that earlier date.
            var paymentList = paymentTable.Where(payment => payment.CreatedDate.Year == today.Year &&
                                                            payment.CreatedDate.Month == today.Month &&
                                                            payment.CreatedDate.Day == today.Day);

            // One row is made per detail, so a bill with two payments entered today appears twice.
            var paymentWork = paymentList
                .Join(billTable,
                        bill => bill.BillHdrID,
                        hdr => hdr.BillHdrID,
                        (bill, hdr) => new Super.Account.Manager.Data.Loan.LoanListData
                         {
                             BillHdrID = hdr.BillHdrID,
                             BillDate = bill.PaymentDate, //入金日
                             BillDtlID = bill.BillDtlID,
                             BillNo = hdr.BillNo,
                             GoodsGroupID = hdr.GoodsGroupID,
                             LoanAmount = hdr.LoanAmount,
                         });

            // This second join supplies the goods group name that the detail-to-header join could
            // not, and it also drops rows whose group is missing.
            var paymentLoanList = paymentWork.Join(goodsGroupTable,
                        loan => loan.GoodsGroupID,
                        goodsGroup => goodsGroup.GoodsGroupID,
                    (loan, goodsGroup) => new Super.Account.Manager.Data.Loan.LoanListData
                    {
                        BillDtlID = loan.BillDtlID,
                        BillHdrID = loan.BillHdrID,
                        BillDate = loan.BillDate,
                        BillNo = loan.BillNo,
                        GoodsGroupName = goodsGroup.Name,
                        LoanAmount = loan.LoanAmount,
                        LoanType = "返済",
                    })
                    .OrderByDescending(Loan => Loan.BillDate)
                    .Take(10)
                    .ToList();

            // The merged list holds at most twenty rows, ten of each kind.
            loanList.AddRange(paymentLoanList);

            // BillDate here mixes creation dates and payment dates. For example, ten loans made
            // this morning outrank ten repayments dated yesterday, so no repayment is shown.
            return loanList.OrderByDescending(loan => loan.BillDate).Take(10).ToList();
        }

        /// <summary>
        /// Returns every bill for the given registration number, newest first, with no row limit.
        /// LoanType and BillDtlID are left unset.
        /// </summary>
        public static List<Super.Account.Manager.Data.Loan.LoanListData> GetLoanHistoryByBorrow(string regNo)
        {
            var db = new AxiomDataContext();
            Table<BillHdr> billTable = db.BillHdrs;

            return billTable.Where(bill => bill.RegisterNo == regNo)
                .Join(db.GoodsGroups
                        , bill => bill.GoodsGroupID
                            , goods => goods.GoodsGroupID
                                , (bill, goods) => new Super.Account.Manager.Data.Loan.LoanListData
                                {
                                    BillHdrID = bill.BillHdrID, // 伝票ID
                                    BillDate = bill.CreatedDate, //伝票作成日
                                    BillNo = bill.BillNo, // 伝票№
                                    GoodsGroupName = goods.Name, // 商品カテゴリー
                                    LoanAmount = bill.LoanAmount, // 融資金額
                                }).OrderByDescending(loan => loan.BillDate)
                .ToList();
        }
    }
}
