/*
 * Tests LoanLogic's contact history, SMS log, SMS billing and print templates against the
 * database. Each test makes its own loan with LoanTests.MakeLoan and filters its checks by that
 * bill's ID, so rows from other tests do not change the counts. Contact builds the ContactInfo row
 * passed to the logic, and its status code decides the bill's new status. Results are reread
 * through new AxiomDataContext instances, so the checks see stored rows rather than objects an
 * earlier context already holds. The billing test runs inside a TransactionScope that is never
 * completed, so its rows are rolled back.
 */
using System;
using System.Linq;
using System.Transactions;
using Super.Account.Manager.BusinessLogic;
using Super.Account.Manager.Common;
using Super.Account.Manager.Entity.Loan.Auto;
using Xunit;

namespace Super.Account.Manager.Tests
{
    /// <summary>Contact history and SMS log, SMS billing, print templates.</summary>
    public class ContactTests
    {
        /// <summary>
        /// Format "N" gives 32 hex digits with no hyphens, and the first eight are kept. The value
        /// is fixed once per test run, so a template name made from it does not match templates
        /// left by earlier runs.
        /// </summary>
        static readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// The status is passed as a string code; the re-contact date is set three days ahead and
        /// the creator is the logged-in user.
        /// </summary>
        static ContactInfo Contact(BillHdr bill, string status, string note = "") => new ContactInfo
        {
            BillHdrId = bill.BillHdrID, ContactNumber = "99001122", ContactDate = DateTime.Now, ContactStatus = status, ContactType = "SMS",
            ContactInformation = note, ReContactDate = DateTime.Today.AddDays(3), ShowWarning = "N", CreatedBy = StartupInfo.CurrentUser.UserID, CreatedDate = DateTime.Now
        };

        /// <summary>
        /// Uses a new context on each call, so the stored status is read rather than an entity
        /// cached by an earlier context.
        /// </summary>
        static int ContactStatus(BillHdr bill) => new AxiomDataContext().BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID).ContactStatus;

        [Fact]
        public void SaveBillContactHistorySavesBothRowsAndTheBillsContactStatus()
        {
            var bill = LoanTests.MakeLoan(new DateTime(2047, 1, 10), 500);
            LoanLogic.SaveBillContactHistory(new BillContactHistory { BillHdrID = bill.BillHdrID, OrderDate = DateTime.Now, ContactStatus = 5, Note = "called" }, Contact(bill, "5", "first"));
            LoanLogic.SaveBillContactHistory(new BillContactHistory { BillHdrID = bill.BillHdrID, OrderDate = DateTime.Now, ContactStatus = 6, Note = "called" }, Contact(bill, "6", "second"));

            // The second save overwrote the first: the bill keeps the status of the last contact
            // saved, here 6 over 5.
            Assert.Equal(6, ContactStatus(bill));
            Assert.Equal(2, new AxiomDataContext().BillContactHistorys.Count(h => h.BillHdrID == bill.BillHdrID));
            // The result carries the borrower for the register number in One and the bill's
            // contact rows in its first list.
            var coll = LoanLogic.GetBillContactHistory(bill.BillHdrID, bill.RegisterNo);
            Assert.Equal(bill.RegisterNo, ((Borrower)coll.One).RegNo);
            Assert.Equal(new[] { "second", "first" }, coll.GetListObject<ContactInfo>(0).Select(c => c.ContactInformation));   // newest first
        }

        [Fact]
        public void SetSmsLogLogsTheMessageUnpaidAndMarksTheBill()
        {
            var bill = LoanTests.MakeLoan(new DateTime(2047, 1, 11), 500);
            var sms = new SmsMessage { SentDate = DateTime.Now, Status = 1, SentCount = 1 };
            LoanLogic.SetSmsLog(Contact(bill, "1000"), sms);
            // Contact code "1000" gives bill status 2, and code "1001" gives status 3 (checked
            // below).
            Assert.Equal(2, ContactStatus(bill));   // "1000": the message went out
            var saved = new AxiomDataContext().SmsMessages.Single(s => s.SmsMessageID == sms.SmsMessageID);
            // SetSmsLog fills SmsMessageID on the passed object, and the stored row gets IsPaid
            // "N", the fixed operator text, TranId 0 and the current user as creator.
            Assert.Equal(("N", "系統", 0, StartupInfo.CurrentUser.UserID), (saved.IsPaid, saved.Operator, saved.TranId, saved.CreatedBy));

            LoanLogic.SetSmsLog(Contact(bill, "1001"), new SmsMessage { SentDate = DateTime.Now, Status = 0, SentCount = 1 });
            Assert.Equal(3, ContactStatus(bill));
            // Each SetSmsLog call adds one ContactInfo row for the bill.
            Assert.Equal(2, new AxiomDataContext().ContactInfos.Count(c => c.BillHdrId == bill.BillHdrID));
        }

        [Fact]
        public void SmsBillingCountsLastMonthsSentMessagesSinceTheFirstBill()
        {
            // A bill dated last month would end every later test's trial: this one rolls its rows back.
            using (new TransactionScope())
            {
                // Dating the bill on the first of last month puts all of that month inside the
                // billed period.
                var first = DashboardTests.FirstOfLastMonth;
                var bill = LoanTests.MakeLoan(first, 500);
                int before = LoanLogic.GetSmsPaymentInfo();
                LoanLogic.SetSmsLog(Contact(bill, "1000"), new SmsMessage { SentDate = first.AddHours(10), Status = 1, SentCount = 1 });
                LoanLogic.SetSmsLog(Contact(bill, "1000"), new SmsMessage { SentDate = first.AddDays(1), Status = 1, SentCount = 1 });
                LoanLogic.SetSmsLog(Contact(bill, "1001"), new SmsMessage { SentDate = first.AddDays(2), Status = 0, SentCount = 1 });   // not sent
                LoanLogic.SetSmsLog(Contact(bill, "1000"), new SmsMessage { SentDate = DateTime.Now, Status = 1, SentCount = 1 });       // this month: billed next month

                // Only the two sent messages of last month count: the status 0 message was not
                // sent, and today's falls in the current month.
                Assert.Equal(before + 2, LoanLogic.GetSmsPaymentInfo());
                // The month key is the year followed by the month without a leading zero, so month
                // 3 appears as "3", not "03".
                var month = LoanLogic.GetSmsPaymentHistory().Single(m => m.Month == $"{first.Year}{first.Month}");
                Assert.Equal((2, 1, 0), (month.SmsCount, month.SmsNotSendCount, month.SmsPaidCount));
                // The amount due is the sent count times the unit price, 2 × SMS_UNIT_PRICE, and
                // nothing is paid yet.
                Assert.Equal((2 * Super.Base.Util.Tools.SMS_UNIT_PRICE, 0m), (month.PaymentSmsAmount, month.PaidSmsAmount));
            }
        }

        [Fact]
        public void SaveTemplateAddsUpdatesAndDeletes()
        {
            TestDb.LogIn();
            string name = "T" + Tag;
            // The Status field chooses the action: "A" adds a row, "U" updates the row with the
            // given Id, "D" deletes it.
            LoanLogic.SaveTemplate(new Template { Status = "A", Name = name, DisplayName = "Bill", DesignFileBlob = new byte[] { 1, 2 } });
            var saved = LoanLogic.GetTemplatesByName(name).Single();
            Assert.Equal(new byte[] { 1, 2 }, saved.DesignFileBlob);

            LoanLogic.SaveTemplate(new Template { Status = "U", Id = saved.Id, Name = name, DisplayName = "Receipt", DesignFileBlob = new byte[] { 3 } });
            // GetTemplates returns every template, so the check matches on Id and on the new name
            // and bytes.
            Assert.Contains(LoanLogic.GetTemplates(), t => t.Id == saved.Id && t.DisplayName == "Receipt" && t.DesignFileBlob.SequenceEqual(new byte[] { 3 }));

            LoanLogic.SaveTemplate(new Template { Status = "D", Id = saved.Id });
            Assert.Empty(LoanLogic.GetTemplatesByName(name));
        }
    }
}
