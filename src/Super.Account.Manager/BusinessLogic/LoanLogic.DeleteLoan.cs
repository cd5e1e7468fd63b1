using System;
using System.Collections.Generic;
using Super.Base.Util;
using System.Linq;
using System.Data.Linq;
using Super.Account.Manager.Common;
using System.Web.Script.Serialization;
using Super.Account.Manager.Entity;
using Super.Account.Manager.Entity.Loan.Auto;
namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        /// <summary>
        /// 매개변수로 받은 대출과 관련 정보를 삭제.
        /// </summary>
        /// <param name="billHdrID"></param>
        public static void DeleteLoan(int billHdrID)
        {
            // The deletes, the history row and both recalculations share one transaction scope.
            // Anything that throws before Complete rolls all of it back. An unknown billHdrID does
            // nothing and raises no error.
            using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope())
            {
                using AxiomDataContext dataContext = new AxiomDataContext();

                // 매개변수로 받은 대출 ID로 대출 정보 조회.
                BillHdr billHdr = dataContext.BillHdrs.FirstOrDefault(item => item.BillHdrID == billHdrID);

                // 대출 정보가 있으면.
                if (billHdr != null)
                {
                    // 매개변수로 받은 대출의 대출일에 해당하는 일계 정보 조회.
                    DailyInfo daily = dataContext.DailyInfos.First(item => item.DailyInfoID == billHdr.BillDate);

                    // 마감일 확인 안함이 false 이면.
                    if (!Configuration.IsNotClose && daily.IsCloseDay == 'Y')
                    {
                        // 경고 메시지 출력.
                        throw new Exception(string.Format("[{0}]일자의 일계정보는 마감되어 변경할 수 없습니다.", daily.DailyInfoID.ToString("D")));
                    }
                    // 대출원금 조회.
                    decimal loanAmount = billHdr.LoanAmount;

                    // 일계 정보의 현금잔액에 대출원금을 더해줌.
                    daily.CashAmount += loanAmount;

                    // 일계 정보의 대출금액에 대출원금 만큼 빼줌.
                    daily.GiveLoanAmount -= loanAmount;

                    // 일계 정보의 신규대출건수 1개 줄여줌.
                    daily.CreateLoanCount--;

                    // 혜택금액이 양수이면.
                    if (billHdr.BillMoney > 0)
                    {
                        // 일계 정보의 현금잔액에 혜택금액만큼 빼줌.
                        daily.CashAmount -= billHdr.BillMoney;
                    }

                    // 대출기한에 해당하는 일계 정보 조회.
                    List<DailyInfo> dailyInfoList = dataContext.DailyInfos.Where(item => item.DailyInfoID == billHdr.EndDate).ToList();

                    // These are assigned below, after the loan-type specific deletes.
                    IQueryable<PaymentHistory> paymentHitories;
                    IQueryable<OtherTransaction> payotherTransaction;
                    IQueryable<BillDtl> billDtl;
                    // Built from billHdr before SubmitChanges, while the deleted entity's values
                    // are still in memory.
                    BillHdrHistories billHdrHistory;
                    // 대출 만료일에 해당하는 일계 정보가 있으면.
                    if (dailyInfoList != null && dailyInfoList.Count > 0)
                    {
                        // 첫번째 값을 가져옴.
                        DailyInfo dayInfo = dailyInfoList[0];

                        // 일계정보 경고건수 1개 줄임.
                        dayInfo.WarningLoanCount--;

                        // 일계정보 당일상환건수 1개 줄임.
                        dayInfo.MustPaidLoanCount--;
                    }

                    // 대출 형태가 자동대출, 금융리스이면.
                    if (new string[] { Category.LoanType.AutoLoan, Category.LoanType.FinanceLease }.Contains(billHdr.LoanType))
                    {
                        // 자동차 자동 대여용 계약에 해당하는 자동차 대여 정보 조회.
                        IQueryable<BillCar> billCars = dataContext.BillCars.Where(item => item.BillHdrId == billHdrID);

                        // 자동차 대여 정보 조회된 정보가 있으면.
                        if (billCars != null && billCars.Count() > 0)
                        {
                            // 삭제 온 서브밋.
                            dataContext.BillCars.DeleteAllOnSubmit(billCars);
                        }

                        // 계약서 대여 정보 조회.
                        IQueryable<BillContract> billContracts = dataContext.BillContracts.Where(item => item.BillHdrID == billHdrID);

                        // 계약서 대요 정보가 있으면.
                        if (billContracts != null && billContracts.Count() > 0)
                        {
                            // 삭제 온 서브밋.
                            dataContext.BillContracts.DeleteAllOnSubmit(billContracts);
                        }

                        // 계약서 대여 이력 정보 조회.
                        IQueryable<BillContactHistory> billContactHistories = dataContext.BillContactHistorys.Where(item => item.BillHdrID == billHdrID);

                        // 계약서 대여 이력이 있으면.
                        if (billContactHistories != null && billContactHistories.Count() > 0)
                        {
                            // 삭제 온 서브밋.
                            dataContext.BillContactHistorys.DeleteAllOnSubmit(billContactHistories);
                        }

                        // 자동차 분할대출 신청 계약서 계약자 정보 삭제.
                        IQueryable<BillHdrRequest> billHdrRequests = dataContext.BillHdrRequest.Where(item => item.BillHdrID == billHdrID);
                        // Contacts are looked up only for the first request found, while every
                        // matching request is deleted.
                        if (billHdrRequests != null && billHdrRequests.Count() > 0)
                        {
                            // Materialises the query to read the first request's ID for the
                            // contact lookup.
                            int billRequestId = billHdrRequests.ToList()[0].BillHdrRequestID;

                            IQueryable<BillHdrContact> billHdrContacts = dataContext.BillHdrContacts.Where(item => item.HdrRequestId == billRequestId);
                            if(billHdrContacts != null && billHdrContacts.Count() > 0)
                            {
                                dataContext.BillHdrContacts.DeleteAllOnSubmit(billHdrContacts);
                            }

                            // 삭제 온 서브밋.
                            dataContext.BillHdrRequest.DeleteAllOnSubmit(billHdrRequests);
                        }

                        // Installment plans and payment schedules exist only for these loan types,
                        // so they are removed only here.
                        IQueryable<GraphicPayment> graphicPayments = dataContext.GraphicPayments.Where(item => item.BillHdrID == billHdrID);
                        if (graphicPayments != null && graphicPayments.Count() > 0)
                        {
                            // 삭제 온 서브밋.
                            dataContext.GraphicPayments.DeleteAllOnSubmit(graphicPayments);
                        }

                        // Removes the schedule rows tied to this bill.
                        IQueryable<PaymentSchedule> paymentSchedules = dataContext.PaymentSchedules.Where(item => item.BillHdrID == billHdrID);
                        if (paymentSchedules != null && paymentSchedules.Count() > 0)
                        {
                            // 삭제 온 서브밋.
                            dataContext.PaymentSchedules.DeleteAllOnSubmit(paymentSchedules);
                        }
                    }

                    // 대출 삭제 온 서브밋.
                    dataContext.BillHdrs.DeleteOnSubmit(billHdr);

                    // 상환내역 조회.
                    paymentHitories = dataContext.PaymentHistories.Where(item => item.BillHdrID == billHdrID);

                    // 상환내역이 있으면.
                    if (paymentHitories != null && paymentHitories.Count() > 0)
                    {
                        // 삭제 온 서브밋.
                        dataContext.PaymentHistories.DeleteAllOnSubmit(paymentHitories);
                    }

                    // 기타거래내역 조회.
                    payotherTransaction = dataContext.OtherTransactions.Where(item => item.BillHdrID == billHdrID);

                    // 기타거래내역이 있으면.
                    if (payotherTransaction!= null && payotherTransaction.Count() > 0)
                    {
                        // 삭제 온 서브밋.
                        dataContext.OtherTransactions.DeleteAllOnSubmit(payotherTransaction);
                    }

                    // 대출내역 조회.
                    billDtl= dataContext.BillDtls.Where(item => item.BillHdrID == billHdrID);

                    // 대출내역이 있으면.
                    if (billDtl != null && billDtl.ToList().Count > 0)
                    {
                        // 삭제 온 서브밋.
                        dataContext.BillDtls.DeleteAllOnSubmit(billDtl);
                    }

                    // 대출 이력 정보로 쓸 대출 정보를 조회.
                    billHdrHistory = GetBillHdrHistoryFromHdr(billHdr);

                    // 대출 이력 정보 추가.
                    AddBillHistory(dataContext, billHdrHistory, 0 ,AccountStatus.LoanRemove);

                    // 제출 변경.
                    dataContext.SubmitChanges();

                    // 대출일에 해당하는 일계 정보를 다시 계산.
                    CalcProcedure(dataContext, billHdr.BillDate);

                    // 차입자 재계산.
                    CalcBorrowerInfo(dataContext, billHdr.RegisterNo);

                    // Transation 을 종료함.
                    scope.Complete();
                }
            }
        }
    }
}
