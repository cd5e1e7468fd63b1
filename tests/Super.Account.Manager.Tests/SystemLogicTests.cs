/*
 * Covers SystemLogic: the user lifecycle and login, password changes, the session log, invoice
 * number series, license information and master lists. User changes go through SetUsers, with
 * Status N, M and D meaning insert, modify and delete, and each change is checked by logging in
 * again. SetPassword acts on StartupInfo.CurrentUser, so that user is set before the password is
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.BusinessLogic;
using Super.Account.Manager.Common;
using Xunit;

namespace Super.Account.Manager.Tests
{
    public class SystemLogicTests
    {
        [Fact]
        public void UsersAreAddedChangedLoggedInAndDeleted()
        {
            TestDb.LogIn();
            // The type is given with spaces on both sides, and the login below expects it trimmed
            // to CLERK.
            SystemLogic.SetUsers(new List<User> { new User { Status = "N", LoginName = "clerk1", NewPassword = "pw1", Name = "Clerk", Type = " CLERK " } });
            var clerk = SystemLogic.Login("clerk1", "pw1");
            Assert.Equal("CLERK", clerk.Type);
            // The stored password must differ from the plain text that was entered.
            Assert.NotEqual("pw1", clerk.Password);
            // Assert.Throws requires the exact type, so a wrong password and an unknown login must
            // both raise a plain Exception.
            Assert.Throws<Exception>(() => SystemLogic.Login("clerk1", "wrong"));
            Assert.Throws<Exception>(() => SystemLogic.Login("nobody", "pw1"));

            SystemLogic.SetUsers(new List<User> { new User { Status = "M", UserID = clerk.UserID, LoginName = "clerk1", NewPassword = "pw2", Name = "Clerk Two", Type = "CLERK" } });
            Assert.Equal("Clerk Two", SystemLogic.Login("clerk1", "pw2").Name);

            StartupInfo.CurrentUser = SystemLogic.Login("clerk1", "pw2");
            // The old password must match, or the change is refused.
            Assert.Throws<Exception>(() => SystemLogic.SetPassword("bad", "pw3"));
            SystemLogic.SetPassword("pw2", "pw3");
            Assert.Throws<Exception>(() => SystemLogic.Login("clerk1", "pw2"));
            SystemLogic.SetPassword("pw3", "pw4");   // a second change in the same session
            Assert.Equal("Clerk Two", SystemLogic.Login("clerk1", "pw4").Name);

            SystemLogic.SetUsers(new List<User> { new User { Status = "D", UserID = clerk.UserID } });
            Assert.DoesNotContain(SystemLogic.GetUsers(), u => u.LoginName == "clerk1");
            Assert.Equal("Tester", StartupInfo.OwnerName);
        }

        [Fact]
        public void SaveUserLogWritesTheSessionOpening()
        {
            var user = TestDb.LogIn();
            var db = new AxiomDataContext();
            // The count is taken first because the user may already have log rows.
            var before = db.UserLogs.Count(l => l.UserId == user.UserID);
            SystemLogic.SaveUserLog();
            // A fresh context reads the rows written by SaveUserLog, and the highest id is the
            // newest log.
            var log = new AxiomDataContext().UserLogs.Where(l => l.UserId == user.UserID).OrderByDescending(l => l.UserLogId).First();
            Assert.Equal(before + 1, new AxiomDataContext().UserLogs.Count(l => l.UserId == user.UserID));
            Assert.Equal("OPEN", log.LogType);
            Assert.Equal(DateTime.Today, log.LogDate.Date);
        }

        [Fact]
        public void LoanNumberSeriesCountUpByInvoiceType()
        {
            TestDb.LogIn();
            var db = new AxiomDataContext();
            // A series row with Last 41 and Prefix 6, which GetInvoiceNumberLoan1 returns as {41,
            // 6}.
            db.InvoiceNumbers.InsertOnSubmit(new InvoiceNumber { InvID = "TestInv", PeriodYear = 0, PeriodMonth = 1, Prefix = "6", Start = 1, Last = 41 });
            db.SubmitChanges();

            Assert.Equal(new[] { 41, 6 }, SystemLogic.GetInvoiceNumberLoan1("TestInv"));
            SystemLogic.SetInvoiceNumberLoan("TestInv");
            Assert.Equal(42, SystemLogic.GetInvoiceNumberLoan1("TestInv")[0]);
            // An unknown invoice type gives the default pair {10000, 5}.
            Assert.Equal(new[] { 10000, 5 }, SystemLogic.GetInvoiceNumberLoan1("NoSuchInv"));
        }

        [Fact]
        public void TrialRunsFromTheFirstBillAndTheLicensedPathRefuses()
        {
            LoanTests.MakeLoan(DateTime.Today, 100);   // the first bill (other tests date theirs later)
            var trial = SystemLogic.GetLicenseInfo(false);
            Assert.False(trial.IsLicensed);
            Assert.Equal(Configuration.TRIAL, trial.LicenseType);

            // The trial ends ten days after the date of the first bill.
            Assert.Equal(DateTime.Today.AddDays(10), trial.EndDate);

            var licensed = SystemLogic.GetLicenseInfo(true);
            Assert.Equal(Configuration.LIMITED, licensed.LicenseType);
            Assert.Equal("The license is expired !", licensed.WarningMsg);
            Assert.True(SystemLogic.IsTrialExpired());   // true inside the ten days, as the code is written
        }

        [Fact]
        public void MasterListsAreRead()
        {
            TestDb.LogIn();
            var db = new AxiomDataContext();
            // The keeper is inserted with raw SQL, then read back through GetKeepers.
            db.ExecuteCommand("INSERT INTO Info.Keeper (Name) VALUES ({0})", "Main store");
            Assert.Contains(SystemLogic.GetKeepers(), k => k.Name == "Main store");
            // For this type, GetItems is expected to return null rather than an empty list.
            Assert.Null(SystemLogic.GetItems("Other"));
        }
    }
}
