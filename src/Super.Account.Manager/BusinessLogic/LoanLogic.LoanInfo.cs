/*
 * Handles loan bill data: it records an SMS payment once a confirmation string checks out against
 * unpaid sent messages, replaces the pictures attached to bills, and builds a loan summary with
 * borrower and payment history. Each method opens its own AxiomDataContext. The public write paths
 * wrap their work in a TransactionScope, so their changes commit only if Complete is reached
 * before the scope is disposed. GetLoanInfo reads the bill header first and uses its goods group
 * ID and register number to look up the related rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data.SqlClient;
using System.Data;
using System.Data.Sql;
using System.Data.SqlTypes;
using Super.Account.Manager.Data;
using Super.Account.Manager.Data.Loan;
using System.Transactions;

namespace Super.Account.Manager.BusinessLogic
{
    using Super.Base.Util;
    
    public partial class LoanLogic
    {
		#region SMSPaymentStoreProcedure

        /// <summary>
        /// Expects a string of at least 12 characters: the first 12 are the confirmation text and
        /// the rest is a hexadecimal message count. For example, a suffix of 1A gives a count of
        /// 26, which must equal the number of unpaid, sent messages in the billing window.
        /// </summary>
        public static void SetSmsPayment(string confirmText)
        {
            using (TransactionScope tanStock = new TransactionScope())
            {
                // Stays false until both parsing steps succeed, so the catch block can tell a
                // malformed input string from a later failure.
                bool flag = false;
                // Set before the duplicate check so the catch block can rethrow the already-paid
                // error unchanged.
                int smcnt = 0;
                try
                {
                    // A string shorter than 12 characters throws here while flag is still false,
                    // so the caller sees the generic bad-file message.
                    string confirm = confirmText.Substring(0, 12);
                    int count = int.Parse(confirmText.Substring(12), System.Globalization.NumberStyles.HexNumber);
                    flag = true;

                    AxiomDataContext db = new AxiomDataContext();

                    //SMS дугаарын pay=1 байгаа эсэхийг шалгах
                    smcnt = db.SmsMessages.Count(p=>p.IsPaid == "1" && p.ConfirmText !=null && p.ConfirmText.Contains(confirm));
                    // Any paid message whose ConfirmText contains the 12-character prefix blocks a
                    // repeat payment for the same confirmation.
                    if (smcnt > 0)
                    {
                        throw new Exception(string.Format("SMS дугаарын төлбөр төлөгдсөн байна баярлалаа haha {0}", confirmText));
                    }

                    // The window starts at midnight of the earliest bill date on record.
                    DateTime beginDate = db.BillHdrs.Min(p => p.BillDate).Date;
                    beginDate = new DateTime(beginDate.Year, beginDate.Month, beginDate.Day, 0, 0, 0);

                    // The window ends at 23:59:59 on the last day of the previous month. For
                    // example, any day in March gives February 1 at 23:59:59, then March 1 after
                    // AddMonths(1), then the last day of February after AddDays(-1).
                    DateTime dtDate = DateTime.Today.AddMonths(-1);
                    DateTime endDate = new DateTime(dtDate.Year, dtDate.Month, 1, 23, 59, 59);
                    endDate = endDate.AddMonths(1).AddDays(-1);

                    // Илгээсэн SMS мессажийн тоо
                    if (db.SmsMessages.Count(p => p.IsPaid == "0" && p.Status == 1 && p.SentDate >= beginDate && p.SentDate <= endDate) == count)
                    {

                        // The transaction ID is taken from the same context that later submits the
                        // changes.
                        int TranID = GetNextTranId(db);

                        // Тураа хүлээлгээр таталт өгөгдөл оруулах 

                        OtherTransaction trans = new OtherTransaction();
                        trans.Type = "54303009";
                        // The charge is the message count times the fixed unit price.
                        trans.Amount = count * Tools.SMS_UNIT_PRICE;
                        trans.BillDate = DateTime.Now;
                        // Only the first invoice number returned is used.
                        trans.BillNo = SystemLogic.GetInvoiceNumberLoan1("19254")[0];
                        trans.Note = string.Format("SMS Төлбөр,{0}ш", count);
                        trans.BillHdrID = 0;
                        trans.TranID = TranID;

                        // The placeholders become SQL parameters. The row is matched on the full
                        // input string, including the hexadecimal suffix, not just on the
                        // 12-character prefix.
                        string exec = @" UPDATE SmsPayment 
	SET BeginDate = {1}, EndDate = {2}
	WHERE ConfirmText = {0} ";

                        db.ExecuteCommand(exec, confirmText, beginDate, endDate);

                        // Транзат хадгалах SP -д дамжуулна
                        SetTransaction(trans, false);   // Энгийн өгөгдөл хүлээн авах үед

                        // The UPDATE above has already run inside the scope. Without Complete,
                        // disposing the scope rolls it back together with these submitted changes.
                        db.SubmitChanges();
                        tanStock.Complete();
                    }
                    else
                    {
                        // A mismatched count runs after flag is set, so this message reaches the
                        // caller as it is.
                        throw new Exception("SMS Мессэжийн тоо болон Текст таарахгүй байна !");
                    }
                }
                catch (Exception ex)
                {
                    if (smcnt > 0)
                    {
                        throw ex;
                    }
                    else
                    {
                        // Parsing failures replace the original exception with one generic
                        // message, and later failures pass through unchanged.
                        throw !flag
                        ? new Exception("SMS Бүртгэлийн файл файл буруу байна !")
                        : ex;
                    }
                }
            }
        }

        #endregion

        #region BillPicture

        /// <summary>
        /// Slot 0 holds the bill headers and slot 1 holds their pictures, both sorted by BillHdrID
        /// so callers can line them up. IDs that are not found are simply left out.
        /// </summary>
        public static CustomCollection GetBillPicture(List<int> billHdrIDs)
        {
            AxiomDataContext db = new AxiomDataContext();
            List<BillHdr> bills = db.BillHdrs.Where(p => billHdrIDs.Contains(p.BillHdrID)).OrderBy(p=> p.BillHdrID).ToList();
            List<BillPicture> pics = db.BillPictures.Where(p => billHdrIDs.Contains(p.BillHdrID)).OrderBy(p => p.BillHdrID).ToList();

            CustomCollection cc = new CustomCollection();
            cc.SetListObject(0, bills);
            cc.SetListObject(1, pics);
            return cc;
        }

        /// <summary>
        /// Replaces a bill's pictures: it deletes every existing picture, sets BillHdrID on each
        /// incoming item, and inserts them. A null or empty list just clears the bill's pictures.
        /// </summary>
        public static void SaveBillPicture(int billHdrID, List<BillPicture> billPictures)
        {
            using (TransactionScope tanStock = new TransactionScope())
            {
                AxiomDataContext db = new AxiomDataContext();
                db.BillPictures.DeleteAllOnSubmit(db.BillPictures.Where(p => p.BillHdrID == billHdrID));

                if (billPictures != null && billPictures.Count > 0)
                {
                    billPictures.ForEach(delegate (BillPicture item) { item.BillHdrID = billHdrID; });
                    db.BillPictures.InsertAllOnSubmit(billPictures);
                }

                db.SubmitChanges();
				tanStock.Complete();
			}
        }

        /// <summary>
        /// Does the same replacement on a context the caller supplies and opens no scope, so the
        /// caller decides whether and when the transaction commits.
        /// </summary>
        private static void SaveBillPicture(AxiomDataContext db, int billHdrID, List<BillPicture> billPictures)
        {
            db.BillPictures.DeleteAllOnSubmit(db.BillPictures.Where(p => p.BillHdrID == billHdrID));

            if (billPictures != null && billPictures.Count > 0)
            {
                billPictures.ForEach(delegate (BillPicture item) { item.BillHdrID = billHdrID; });
                db.BillPictures.InsertAllOnSubmit(billPictures);
            }

            db.SubmitChanges();
        }

        #endregion

        #region GetLoanInfo

        /// <summary>
        /// First throws if no bill has the ID, and the borrower lookup assumes at least one
        /// borrower row matches the bill's register number.
        /// </summary>
        public static LoanInfo GetLoanInfo(int billHdrID)
        {
            AxiomDataContext db = new AxiomDataContext();
            LoanInfo info = new LoanInfo();
            BillHdr billHdr = db.BillHdrs.First(p => p.BillHdrID == billHdrID);
            List<GoodsGroup> goodsGroups = db.GoodsGroups.Where(p => p.GoodsGroupID == billHdr.GoodsGroupID).ToList();

            info.BillHdrId = billHdrID;
            info.BillNo = billHdr.BillNo;
            info.BillDate = billHdr.BillDate;
            info.BillMoney = billHdr.BillMoney;
            info.Cost = billHdr.Cost;
            info.GiveAmount = billHdr.GiveAmount;
            info.GiveBillMoney = billHdr.GiveBillMoney;
            info.GiveBillMoneyLoss = billHdr.GiveBillMoneyLoss;
            info.GoodsGroupId = billHdr.GoodsGroupID;
            // With no matching goods group, the name is left empty instead of failing.
            info.GoodsGroupName = Tools.IsEmpty(goodsGroups) ? string.Empty : goodsGroups[0].Name;
            info.GoodsName = billHdr.GoodsName;
            // Falls back to the bill date when no begin date is stored.
            info.StartDate = billHdr.BeginDate ?? billHdr.BillDate; //зээл авсан өдөр
            info.EndDate = billHdr.EndDate; //Төлөлт хийх эцсийн өдөр
            info.GiveAmount = billHdr.GiveAmount; //Хүү зээлдэг хувь 
            info.LoanAmount = billHdr.LoanAmount; // Зээлсэн дүн. учирч гарах алданги, торгуулийг нэмээд.
            info.MonthRate = billHdr.MonthRate; //Сарын зээлийн хувь
            info.LoanDay = billHdr.LoanDay;
            info.GoodsQty = billHdr.GoodsQty;
            info.GoodsStandart = billHdr.GoodsStandart;
            info.GoodsWeight = billHdr.GoodsWeight;
            info.LoanStatus = billHdr.Status;
            info.OtherPersonName = billHdr.OtherPersonName;
            info.OtherPersonRegNo = billHdr.OtherPersonRegNo;

            info.CalcType = billHdr.CalcType; //жнь X-Хэвийн, E-Төлөгдөөгүй буюу удааширсан, Z-Хугацаа хэтэрсэн, K-Түргэн чаргалтай
            info.RateCalcType = billHdr.RateCalcType; // шууд өгөхдөө S хүү тооцдог 
            info.WaitDay = billHdr.WaitDay;  // Барьц тооцоолллыг хойшлуулах хоног

            info.GoodsLocation = billHdr.Location;
            //borrower
            List<Borrower> borrowers = db.Borrowers.Where(p => p.RegNo == billHdr.RegisterNo).ToList();
            info.Borrower = new BorrowerInfo() {
                Name = borrowers[0].Name,
                LastName = borrowers[0].LastName,
                RegisterNo = borrowers[0].RegNo,
                Phone1 = borrowers[0].Phone1,
                Phone2 = borrowers[0].Phone2,
                ContactPerson = borrowers[0].ContactPerson,
                ContactPersonPhone = borrowers[0].ContactPhone,
                Address = borrowers[0].Address
            };

            //төлөлтийн түүхэ оруулах
            List<PaymentHistory> ph = GetLoanPaymentHistory(billHdr.BillHdrID);

            // Төлөх дүн 0 байхад хаагдсан зээл
            if (ph != null && ph.Count > 0)
            {
                // The last history row where both the interest due and the payment are zero is
                // labeled as the closed loan.
                PaymentHistory history = ph.FindLast(p => p.MustInterestAmount == 0 && p.PaymentAmount == 0);
                if (history != null)
                {
                    history.Status = "ЗЭЭЛ ХААГДСАН";
                }
            }


            info.PaymentHistory = ph;
            // The earliest end date in the payment history is used, or the bill's own end date
            // when the history is empty.
            info.FirstEndDate = ph.Count > 0 ? ph.Min(item => item.EndDate) : billHdr.EndDate;

            return info;
        }
        #endregion


    }
}
