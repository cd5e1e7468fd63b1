/*
 * Reads and writes print-form templates and bill contact records, creating a new AxiomDataContext
 * on each call. Each save method stages its inserts, updates or deletes on that context and
 * commits them with one SubmitChanges inside a TransactionScope, so a call's changes are stored or
 * rolled back together. The contact-history read packs the borrower and the bill's contact entries
 * into a CustomCollection. Saving a contact or an SMS log also updates the matching BillHdr's
 * ContactStatus in the same commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Transactions;
using Super.Account.Manager.Common;
using Super.Account.Manager.Data;
using Super.Account.Manager.Entity.Loan.Auto;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class LoanLogic
    {
        #region Template相關
        /// <summary>
        /// 取得所有列印表單範本
        /// </summary>
        /// <returns></returns>
        public static List<Template> GetTemplates()
        {
            AxiomDataContext db = new AxiomDataContext();
            return db.Templates.ToList();
        }

        /// <summary>
        /// 依範本名稱取範本
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static List<Template> GetTemplatesByName(string name)
        {
            AxiomDataContext db = new AxiomDataContext();
            return db.Templates.Where(t => t.Name.Equals(name)).ToList();
        }

        /// <summary>
        /// 存檔
        /// </summary>
        /// <param name="currentTemplate">Template</param>
        public static void SaveTemplate(Template currentTemplate)
        {
            using (TransactionScope trans = new TransactionScope())
            {
                AxiomDataContext db = new AxiomDataContext();
                // Status picks the action: "U" copies Name, DisplayName and DesignFileBlob onto
                // the stored row with the same Id, "A" inserts the passed object, and "D" deletes
                // the stored row. Any other value stages nothing, so SubmitChanges has no change
                // to write. For "U" and "D", First throws if no row has that Id.
                if (currentTemplate.Status == "U")
                {
                    Template oTemp = db.Templates.First(d => d.Id == currentTemplate.Id);
                    oTemp.Id = currentTemplate.Id;
                    oTemp.Name = currentTemplate.Name;
                    oTemp.DisplayName = currentTemplate.DisplayName;
                    oTemp.DesignFileBlob = currentTemplate.DesignFileBlob;
                }
                else if (currentTemplate.Status == "A")
                {
                    db.Templates.InsertOnSubmit(currentTemplate);
                }
                else if (currentTemplate.Status == "D")
                {
                    Template delTemp = db.Templates.First(d => d.Id == currentTemplate.Id);
                    db.Templates.DeleteOnSubmit(delTemp);
                }

                db.SubmitChanges();
                // This line is reached only if SubmitChanges did not throw. Otherwise the scope is
                // disposed without Complete and the transaction rolls back.
                trans.Complete();
            }
        }
        #endregion

        /// <summary>
        /// 聯絡記錄
        /// </summary>
        /// <param name="billHdrID">BillHdrId</param>
        /// <param name="registerNo">RegisterNo</param>
        /// <returns>CustomCollection</returns>
        public static CustomCollection GetBillContactHistory(int billHdrID, string registerNo)
        {
            AxiomDataContext db = new AxiomDataContext();
            // The newest contact comes first.
            List<ContactInfo> contactInfos = db.ContactInfos.Where(c => c.BillHdrId == billHdrID).OrderByDescending(c => c.ContactDate).ToList();

            // All borrowers are loaded into memory and the first one with a matching RegNo is
            // taken. If none matches, Find returns null and that null is stored.
            Borrower borrower = db.Borrowers.ToList().Find(b => b.RegNo == registerNo);

            CustomCollection coll = new CustomCollection();
            // The borrower goes into object slot 0 and the contact list into list slot 0.
            coll.SetObject(0, borrower);
            coll.SetListObject(0, contactInfos);
            return coll;
        }

        /// <summary>
        /// 儲存Bill聯絡記錄
        /// </summary>
        /// <param name="billContactHistory">BillContactHistory</param>
        /// <param name="contactInfo">Loan.Auto.ContactInfo</param>
        public static void SaveBillContactHistory(BillContactHistory billContactHistory, ContactInfo contactInfo)
        {
            using (TransactionScope trans = new TransactionScope())
            {
                AxiomDataContext db = new AxiomDataContext();
                db.BillContactHistorys.InsertOnSubmit(billContactHistory);
                db.ContactInfos.InsertOnSubmit(contactInfo);

                // All bill headers are loaded and searched in memory. If none matches, billHdr is
                // null and the next line throws before the commit, so neither insert is saved.
                BillHdr billHdr = db.BillHdrs.ToList().Find(b => b.BillHdrID == billContactHistory.BillHdrID);
                billHdr.ContactStatus = billContactHistory.ContactStatus;
                
                db.SubmitChanges();
                trans.Complete();
            }
        }

        /// <summary>
        /// 紀錄簡訊Log
        /// </summary>
        /// <param name="message">SmsMessage</param>
        public static void SetSmsLog(ContactInfo contactInfo, SmsMessage message)
        {
            using (TransactionScope trans = new TransactionScope())
            {
                AxiomDataContext db = new AxiomDataContext();
                db.ContactInfos.InsertOnSubmit(contactInfo);
                BillHdr billContact = db.BillHdrs.ToList().Find(d => d.BillHdrID == contactInfo.BillHdrId);
                // A contact status of "1000" sets the bill's ContactStatus to 2. Any other value,
                // null included, sets it to 3; for example "2000" gives 3.
                billContact.ContactStatus = "1000".Equals(contactInfo.ContactStatus) ? 2:3;
                // StartupInfo.CurrentUser must be set, or this line throws before anything is
                // committed.
                message.CreatedBy = StartupInfo.CurrentUser.UserID;
                message.CreatedDate = DateTime.Now;
                message.Operator = "系統";
                message.IsPaid = "N";
                message.TranId = 0;
                db.SmsMessages.InsertOnSubmit(message);
                db.SubmitChanges();
                trans.Complete();
            }
        }
    }
}
