/*
 * Static helpers over the accounting database: document numbering, item and stock lookups, user
 * accounts and login, usage logging, backup and upload bookkeeping, restore, and trial or license
 * status. Each method creates its own data context, so changes submitted in one call are not
 * shared with another call's context. Shared state is limited to the signed-in user in
 * StartupInfo.CurrentUser and the database name in Configuration, which OpenDB changes only while
 * it creates a context. Numbering is split into a read step and a separate advance step, so
 * callers read the number first and advance the counter afterwards.
 */
using Super.Account.Manager.Common;
using Super.Account.Manager.Data.System;
using Super.Base.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Transactions;
using Tools = Super.Base.Util.Tools;

namespace Super.Account.Manager.BusinessLogic
{
    public partial class SystemLogic
    {
        /// <summary>
        /// Returns the stored Last of this year's counter for invId, prefixed, without advancing
        /// it; InvoiceNumberIncrement advances it. With no row for this year, the method copies the
        /// previous year's last listed row into a new row for this year, with Last reset to Start.
        /// For example, prefix "A" with Start 1 gives "A1". With no row in either year it returns
        /// an empty string.
        /// </summary>
        public static String GetInvoiceNumber(DateTime invDate, string invId = "Cash")
        {
            int year = invDate.Year;
            int month = invDate.Month;
            AxiomDataContext db = new AxiomDataContext();
            // Only the first matching row is used; the month is read above but plays no part in
            // the lookup.
            List<InvoiceNumber> invoiceNumbers = db.InvoiceNumbers.Where(l => l.PeriodYear == year && l.InvID == invId).ToList<InvoiceNumber>();
            if ((invoiceNumbers != null) && (invoiceNumbers.Count > 0))
            {
                return invoiceNumbers[0].Prefix + invoiceNumbers[0].Last.ToString();
            }
            else
            {
                invoiceNumbers = db.InvoiceNumbers.Where(l => l.PeriodYear == (year - 1) && l.InvID == invId).ToList<InvoiceNumber>();
                if ((invoiceNumbers != null) && (invoiceNumbers.Count > 0))
                {
                    InvoiceNumber previous = invoiceNumbers[invoiceNumbers.Count - 1];
                    InvoiceNumber invoiceNumber = new InvoiceNumber();
                    invoiceNumber.InvID = previous.InvID;
                    invoiceNumber.InvoiceID = 0;
                    invoiceNumber.PeriodMonth = previous.PeriodMonth;
                    invoiceNumber.PeriodYear = year;
                    invoiceNumber.Prefix = previous.Prefix;
                    invoiceNumber.Start = previous.Start;
                    // The new year begins at Start, so the first number returned for the year
                    // equals Start.
                    invoiceNumber.Last = previous.Start;
                    db.InvoiceNumbers.InsertOnSubmit(invoiceNumber);
                    db.SubmitChanges();
                    return invoiceNumber.Prefix + invoiceNumber.Last.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns a pair: index 0 is the counter's Last, and index 1 is a digit width. Without a
        /// row for invID the defaults {10000, 5} are returned.
        /// </summary>
        public static int[] GetInvoiceNumberLoan1(string invID = "Loan")
        {
            int[] last = new int[2] { 10000, 5 };
            AxiomDataContext db = new AxiomDataContext();
            List<InvoiceNumber> invoiceNumbers = db.InvoiceNumbers.Where(l => l.InvID == invID).ToList<InvoiceNumber>();
            if ((invoiceNumbers != null) && (invoiceNumbers.Count > 0))
            {
                last[0] = invoiceNumbers[0].Last;
                var digitCount = $"{invoiceNumbers[0].Last}".Length;
                // A prefix that parses as an integer overrides the width. For example, Last 1234
                // with prefix "6" gives {1234, 6}, while prefix "X" gives {1234, 4}, the digit
                // count of 1234.
                if (int.TryParse(invoiceNumbers[0].Prefix, out var prefixDigits)) digitCount = prefixDigits;
                last[1] = digitCount;
            }
            return last;
        }

        /// <summary>
        /// Advances the first counter row for invID by one. It does nothing when no row exists; it
        /// does not create one.
        /// </summary>
        public static void SetInvoiceNumberLoan(string invID = "Loan")
        {
            AxiomDataContext db = new AxiomDataContext();
            var invoiceNumbers = db.InvoiceNumbers.Where(l => l.InvID == invID).ToList<InvoiceNumber>();
            if ((invoiceNumbers != null) && (invoiceNumbers.Count > 0))
            {
                invoiceNumbers[0].Last += 1;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// Advances only the "Cash" counter for the invoice date's year.
        /// </summary>
        public static void InvoiceNumberIncrement(DateTime invDate)
        {
            int year = invDate.Year;
            int month = invDate.Month;
            AxiomDataContext db = new AxiomDataContext();
            List<InvoiceNumber> invoiceNumbers = db.InvoiceNumbers.Where(l => l.PeriodYear == year && l.InvID == "Cash").ToList<InvoiceNumber>();
            if ((invoiceNumbers != null) && (invoiceNumbers.Count > 0))
            {
                invoiceNumbers[0].Last++;
                db.SubmitChanges();
            }
            else
            {
                // The first increment in a year with no row creates one with Start and Last at 1
                // and an empty prefix, unlike the rollover in GetInvoiceNumber, which copies the
                // prefix and Start from the previous year.
                InvoiceNumber invoiceNumber = new InvoiceNumber();
                invoiceNumber.InvID = "Cash";
                invoiceNumber.PeriodYear = year;
                invoiceNumber.PeriodMonth = month;
                invoiceNumber.Prefix = string.Empty;
                invoiceNumber.Start = 1;
                invoiceNumber.Last = 1;
                db.InvoiceNumbers.InsertOnSubmit(invoiceNumber);
                db.SubmitChanges();
            }
        }

        public static List<ItemGroup> GetItemGroup()
        {
            AxiomDataContext db = new AxiomDataContext();
            return db.ItemGroups.ToList<ItemGroup>();
        }

        /// <summary>
        /// Any listType other than "Partial" or "Full" returns null; accountID is used only by
        /// "Full".
        /// </summary>
        public static List<Data.System.ItemData> GetItems(string listType, int accountID = 0)
        {
            switch (listType)
            {
                case "Partial":
                    return SystemLogic.GetItems();
                case "Full":
                    return SystemLogic.GetItemsWithBalanceQty(accountID);
            }
            return null;
        }

        /// <summary>
        /// Inner joins leave out items whose measure or group row is missing. Results are sorted by
        /// group order, then by item code.
        /// </summary>
        public static List<Data.System.ItemData> GetItems()
        {
            AxiomDataContext db = new AxiomDataContext();
            return (from i in db.Items
                    join m in db.Measures on i.MeasureID equals m.MeasureID
                    join g in db.ItemGroups on i.ItemGroupID equals g.ItemGroupID
                    orderby g.SortedOrder, i.Code
                    select new Data.System.ItemData
                    {
                        ItemId = i.ItemID, ItemCode = i.Code, ItemName = i.Name, ItemBarCode = i.BarCode,
                        MeasureId = i.MeasureID, MeasureName = m.Name, GroupName = g.Name,
                        ItemGroupSortedOrder = g.SortedOrder, Cost = i.Cost, Price = i.Price
                    }).ToList();
        }

        /// <summary>
        /// Returns one row per item and keeper that holds stock for the account, with a weighted
        /// average cost.
        /// </summary>
        public static List<Data.System.ItemData> GetItemsWithBalanceQty(int accountID)
        {
            AxiomDataContext db = new AxiomDataContext();
            // Sums quantity and amount per (item, keeper) on the server before the in-memory joins
            // below.
            var balances = (from b in db.InventoryBalances
                            where b.AccountID == accountID
                            group b by new { b.ItemID, b.KeeperID } into g
                            select new { g.Key.ItemID, g.Key.KeeperID, Qty = g.Sum(t => t.Qty), Amount = g.Sum(t => t.TotalAmount) }).ToList();
            var keepers = db.Keepers.ToList();
            var items = GetItems();
            // These joins run in memory against GetItems, so a balance whose item or keeper is
            // missing is dropped.
            return (from b in balances
                    join i in items on b.ItemID equals i.ItemId
                    join k in keepers on b.KeeperID equals k.KeeperID
                    select new Data.System.ItemData
                    {
                        ItemId = i.ItemId, ItemCode = i.ItemCode, ItemName = i.ItemName, ItemBarCode = i.ItemBarCode,
                        MeasureId = i.MeasureId, MeasureName = i.MeasureName, GroupName = i.GroupName,
                        ItemGroupSortedOrder = i.ItemGroupSortedOrder, Price = i.Price,
                        KeeperID = k.KeeperID, KeeperName = k.Name, BalanceQty = b.Qty,
                        Cost = b.Qty == 0 ? i.Cost : decimal.Round(b.Amount / b.Qty, 2)
                    }).ToList();
        }

        public static List<Keeper> GetKeepers()
        {
            AxiomDataContext db = new AxiomDataContext();
            return db.Keepers.ToList<Keeper>();
        }

        public static List<Menu> GetMenus()
        {
            AxiomDataContext db = new AxiomDataContext();
            return db.Menus.ToList<Menu>();
        }

        /// <summary>
        /// The stored password is a hash of "loginName|password", so the same password gives a
        /// different hash under another login.
        /// </summary>
        public static User Login(string loginName, string password)
        {
            AxiomDataContext db = new AxiomDataContext();
            var users = db.Users.Where(l => l.LoginName == loginName).ToList();
            if (users.Count > 0)
            {
                password = Tools.ConvertPassword($"{loginName}|{password}");
                if (users[0].Password != password)
                {
                    // A wrong password and an unknown login produce the same message.
                    throw new Exception("Username or Password is incorrect.");
                }
                return users[0];
            }
            throw new Exception("Username or Password is incorrect.");
        }

        /// <summary>
        /// Returns an open context created while Configuration.DatabaseName briefly names a fixed
        /// database. The finally block restores the previous name on every path, including
        /// exceptions.
        /// </summary>
        private static AxiomDataContext OpenDB()
        {
            var oldDatabaseName = Configuration.DatabaseName;
            try
            {
                Configuration.DatabaseName = "AxiomDev";
                AxiomDataContext db = new AxiomDataContext();
                try
                {
                    // A command timeout of 600 seconds allows for long restore commands.
                    db.Connection.Open();
                    db.CommandTimeout = 600;
                    return db;
                }
                catch (Exception e)
                {
                    try
                    {
                        if (e.Message == "Login failed for user 'guest'.")
                        {
                            db.Connection.ConnectionString = Configuration.CONNECTION_URL_DEFAULT;
                            db.ExecuteCommand("EXEC sp_addrolemember N'db_ddladmin', N'guest'", Array.Empty<object>());
                            db = new AxiomDataContext();
                            db.CommandTimeout = 600;
                            return db;
                        }
                    }
                    catch { }
                    // Any other failure, or a failure in the retry, rethrows the original
                    // exception.
                    throw;
                }
            }
            finally
            {
                Configuration.DatabaseName = oldDatabaseName;
            }
            return null;
        }


        public static List<User> GetUsers()
        {
            AxiomDataContext db = new AxiomDataContext();
            // Hides the "SupportAdmin" login and sorts users by type.
            return db.Users.Where(u => u.LoginName != "SupportAdmin").OrderBy(u => u.Type).ToList<User>();
        }

        /// <summary>
        /// Applies a batch of edits keyed by Status: "N" inserts, "M" updates, and "D" deletes; any
        /// other status is skipped. Everything is submitted once inside a transaction scope, so a
        /// failure on any user leaves none of the batch applied.
        /// </summary>
        public static void SetUsers(List<User> users)
        {
            if ((users != null) && (users.Count > 0))
            {
                using (TransactionScope scope = new TransactionScope())
                {
                    AxiomDataContext db = new AxiomDataContext();
                    foreach (User user in users)
                    {
                        switch (user.Status)
                        {
                            case "N":
                                // The new password is hashed together with the login name, the
                                // same way Login hashes it.
                                user.Password = Tools.ConvertPassword($"{user.LoginName}|{user.NewPassword}");
                                user.Type = user.Type.Trim();
                                db.Users.InsertOnSubmit(user);
                                continue;
                            case "M":
                                // Without a new password, the incoming object's Password value is
                                // written back unchanged.
                                if (!string.IsNullOrEmpty(user.NewPassword))
                                {
                                    user.Password = Tools.ConvertPassword($"{user.LoginName}|{user.NewPassword}");
                                }
                                // First throws when no user has this UserID, which aborts the
                                // whole batch.
                                User existingUser = db.Users.First(u => u.UserID == user.UserID);
                                existingUser.Name = user.Name;
                                existingUser.LoginName = user.LoginName;
                                existingUser.Type = user.Type.Trim();
                                existingUser.Password = user.Password;
                                continue;
                            case "D":
                                User deletingUser = db.Users.First(u => u.UserID == user.UserID);
                                db.Users.DeleteOnSubmit(deletingUser);
                                break;
                        }
                    }
                    db.SubmitChanges();
                    scope.Complete();
                }
            }
        }

        /// <summary>
        /// The old password is checked against the cached hash of the signed-in user, not against
        /// the database row.
        /// </summary>
        public static void SetPassword(string oldPassword, string newPassword)
        {
            using (TransactionScope scope = new TransactionScope())
            {
                AxiomDataContext db = new AxiomDataContext();
                string curPass = Tools.ConvertPassword(string.Format("{0}|{1}", StartupInfo.CurrentUser.LoginName, oldPassword));
                if (StartupInfo.CurrentUser.Password.Equals(curPass))
                {
                    User existingUser = db.Users.First(u => u.UserID == StartupInfo.CurrentUser.UserID);
                    if (existingUser != null)
                    {
                        existingUser.Password = Tools.ConvertPassword(string.Format("{0}|{1}", StartupInfo.CurrentUser.LoginName, newPassword));
                        db.SubmitChanges();
                        // The cached hash is refreshed so that a later SetPassword or comparison
                        // in this session matches the new password.
                        StartupInfo.CurrentUser.Password = existingUser.Password;
                    }
                    scope.Complete();
                }
                else
                {
                    throw new Exception("The old password is not correct!");
                }
            }
        }

        /// <summary>
        /// Writes an "OPEN" log row for the signed-in user. Every failure is swallowed, so logging
        /// never stops the caller.
        /// </summary>
        public static void SaveUserLog()
        {
            try
            {
                var dt = DateTime.Now;
                var timeServer = string.Empty;
                try
                {
                    // Prefers network time; if that fails, the local clock is used and TimeServer
                    // stays empty, which marks the entry as locally timed.
                    dt = NtpClient.GetNetworkTime();
                    timeServer = "http://pool.ntp.org/";
                }
                catch { }
                var userLog = new Entity.Loan.UserLog()
                {
                    UserId = StartupInfo.CurrentUser.UserID,
                    LogDate = dt,
                    LogDateTime = dt,
                    TimeServer = timeServer,
                    LogType = "OPEN"
                };
                AxiomDataContext db = new AxiomDataContext();
                db.UserLogs.InsertOnSubmit(userLog);
                db.SubmitChanges();
            }
            catch { }
        }
        /// <summary>
        /// Runs SaveUserLog on a new thread, so the caller does not wait for the time query or the
        /// insert.
        /// </summary>
        public static void SaveUserLogAsync()
        {
            try
            {
                Thread thread = new Thread(() => SaveUserLog());
                thread.Start();
            }
            catch { }
        }

        public static string BackupDB(string backupPath)
        {
            // Returns the first string row produced by the backup procedure, or an empty string if
            // it returns no rows.
            var ret = new AxiomDataContext() { CommandTimeout = 600 }.ExecuteQuery<string>("EXEC sp_BackupDB @backupPath = {0}", backupPath).ToList();
            if (ret != null && ret.Count > 0)
                return ret[0];
            return "";
        }

        /// <summary>
        /// Records at most one backup entry per DailyInfoID; a second call for the same ID does
        /// nothing. New entries start as not sent.
        /// </summary>
        public static void SaveMailInfo(DateTime dailyInfoId, string filePath)
        {
            var db = new AxiomDataContext();
            var mailInfo = db.MailInfos.FirstOrDefault(l => l.DailyInfoID == dailyInfoId);
            if (mailInfo == null)
            {
                mailInfo = new Entity.Loan.MailInfo();
                mailInfo.DailyInfoID = dailyInfoId;
                mailInfo.BackupFilePath = filePath;
                mailInfo.CreatedBy = StartupInfo.CurrentUser.UserID;
                mailInfo.CreatedDate = DateTime.Now;
                mailInfo.IsSent = 0;
                mailInfo.SentDurationSeconds = 0;
                db.MailInfos.InsertOnSubmit(mailInfo);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Takes the unsent entry with the latest DailyInfoID and uploads its backup file. The
        /// entry is marked sent only when the upload returns a result. It returns the entry even
        /// when the file is missing or nothing was uploaded, and returns null when no unsent entry
        /// exists.
        /// </summary>
        public static Entity.Loan.MailInfo SendMailInfo()
        {
            AxiomDataContext db = new AxiomDataContext();
            var mailInfo = db.MailInfos.Where(l => l.IsSent == 0).OrderByDescending(n => n.DailyInfoID).FirstOrDefault();
            if (mailInfo != null)
            {
                var filePath = mailInfo.BackupFilePath;
                if (File.Exists(filePath))
                {
                    try
                    {
                        var uploadInfo = CloudflareR2Logic.UploadFileToServer(Configuration.DatabaseName, filePath);
                        if (uploadInfo != null)
                        {
                            mailInfo.IsSent = 1;
                            mailInfo.SentDate = DateTime.Now;
                            mailInfo.SentDurationSeconds = (int)uploadInfo.DurationSeconds;
                            mailInfo.FileSize = uploadInfo.FileSize;
                            mailInfo.DownloadLink = uploadInfo.DownloadLink;

                            db.SubmitChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error text is saved before rethrowing, so the failure is recorded on
                        // the entry, which stays unsent.
                        mailInfo.ErrorText = ex.Message;
                        db.SubmitChanges();
                        throw ex;
                    }
                }
            }
            return mailInfo;
        }

        /// <summary>
        /// Backs up before clearing transaction data; the backup's returned text is not checked.
        /// </summary>
        public static void ClearDB(string backupPath)
        {
            BackupDB(backupPath);
            AxiomDataContext db = new AxiomDataContext();
            db.ExecuteCommand("EXEC sp_ClearTransData");
        }
        /// <summary>
        /// Restores databaseName from backupPath over a connection from OpenDB. databasePath is
        /// joined directly to the file names, so it needs a trailing separator.
        /// </summary>
        public static void GetRestoreDBLogicalInfo(string backupPath, string databaseName, string databasePath = @"D:\Super\Database\")
        {
            using AxiomDataContext db = OpenDB();
            try
            {
                var queryString = "DROP PROCEDURE IF EXISTS [dbo].[spSpServicesMasterInfo]" + Environment.NewLine +
                    "DROP FUNCTION IF EXISTS [dbo].[fnEmergencyServices]";
                // Single quotes are doubled and closing brackets doubled so the values stay inside
                // their T-SQL string and identifier quoting.
                var escapedDatabasePath = databasePath?.Replace("'", "''");
                // SINGLE_USER with immediate rollback disconnects other sessions so that RESTORE
                // WITH REPLACE can proceed. The logical files "{name}_Data" and "{name}_Log" are
                // moved into databasePath. The guest login is then remapped in each listed
                // database before multi-user access is restored.
                string restoreQueryString = "ALTER DATABASE [{1}] SET SINGLE_USER WITH ROLLBACK IMMEDIATE" + Environment.NewLine +
                        "RESTORE DATABASE [{1}] FROM DISK = '{0}' WITH REPLACE," + Environment.NewLine +
                        @"MOVE '{1}_Data' TO '" + escapedDatabasePath + @"{1}_Data.mdf'," + Environment.NewLine +
                        @"MOVE '{1}_Log' TO '" + escapedDatabasePath + @"{1}_Log.ldf'" + Environment.NewLine +
                        "DECLARE @sql NVARCHAR(MAX)" + Environment.NewLine +
                        "SELECT @sql = '' ; select @sql = @sql + ' USE ' + QUOTENAME(name) + '; EXEC sp_change_users_login ''Update_One'', ''guest'', ''guest'';' from sys.databases where owner_sid != 0x01" + Environment.NewLine +
                        "EXEC sp_executesql @statement = @sql" + Environment.NewLine +
                        "ALTER DATABASE [{1}] SET MULTI_USER WITH ROLLBACK IMMEDIATE";
                db.ExecuteCommand(queryString, Array.Empty<object>());
                db.ExecuteCommand(string.Format(restoreQueryString, backupPath?.Replace("'", "''"), databaseName?.Replace("]", "]]")), Array.Empty<object>());
                var fileListQueryString = @"RESTORE FILELISTONLY FROM DISK = {0}
                        WITH FILE = 1, NOUNLOAD";
                var list = db.ExecuteQuery<string>(fileListQueryString, backupPath, databaseName).ToList();
                if (list != null && list.Count > 0)
                {
                    // If the first value returned ends in ".sql", that file is compressed with
                    // Bzip2 beside it as ".bz". The original is deleted only when compression
                    // returns a non-empty path.
                    var sqlFilePath = list[0];
                    if (sqlFilePath != null && sqlFilePath.EndsWith(".sql"))
                    {
                        var oldSQLFilePath = sqlFilePath;
                        sqlFilePath = Tools.CompressFile(sqlFilePath, sqlFilePath.Replace(".sql", ".bz"), "Bzip2");
                        if (sqlFilePath != "")
                        {
                            var fi = new FileInfo(oldSQLFilePath);
                            fi.Delete();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On the "suspect" error, only multi-user access is restored and the error is not
                // raised; every other error is rethrown.
                if (ex.Message.Contains("Database has been suspect for data correctness."))
                {
                    db.ExecuteCommand(string.Format("ALTER DATABASE [{1}] SET Multi_User With Rollback Immediate", backupPath, databaseName?.Replace("]", "]]")), Array.Empty<object>());
                }
                else
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Returns true while the earliest bill date is within 10 days of now in either direction:
        /// 4 days gives true and 12 gives false. It returns false whenever the query throws, for
        /// example when it cannot produce a minimum.
        /// </summary>
        public static bool IsTrialExpired()
        {
            try
            {
                AxiomDataContext db = new AxiomDataContext();
                DateTime earliestDt = db.BillHdrs.Min(b => b.BillDate);
                var days = Math.Abs(Tools.DateDiffDay(earliestDt, DateTime.Now));
                return days <= 10;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Licensed copies take their dates from the stored license; trial copies run from the
        /// earliest bill date for 10 days.
        /// </summary>
        public static LicenseInfo GetLicenseInfo(bool isLicensed)
        {
            LicenseInfo li = new LicenseInfo();
            try
            {
                li.IsLicensed = isLicensed;
                li.LicenseType = isLicensed ? Super.Account.Manager.Common.Configuration.SMALL_BUSINESS : Super.Account.Manager.Common.Configuration.TRIAL;
                if (isLicensed)
                {
                    var obj = Tools.GetLicenseInfo();
                    li.BeginDate = obj.BeginDate;
                    li.EndDate = obj.EndDate;
                }
                else
                {
                    AxiomDataContext db = new AxiomDataContext();
                    DateTime earliestDt = db.BillHdrs.Min(b => b.BillDate);
                    li.BeginDate = earliestDt;
                    li.EndDate = li.BeginDate.AddDays(10);
                }
                // The day differences are taken from the first argument to the second: days left
                // until EndDate, and days since BeginDate.
                int remainingAvailableDaysToEnd = Tools.DateDiffDay(DateTime.Today, li.EndDate);
                int remainingAvailableDaysToStart = Tools.DateDiffDay(li.BeginDate, DateTime.Today);
                var warningDay = isLicensed ? 5 : 5;
                // An end date that has been reached, or a clock set before the begin date,
                // downgrades the type to LIMITED. Otherwise, 5 or fewer days left only adds a
                // warning; for example, 3 days left gives "after 3 days".
                if ((remainingAvailableDaysToEnd <= 0) || (remainingAvailableDaysToStart < 0))
                {
                    li.LicenseType = Super.Account.Manager.Common.Configuration.LIMITED;
                    li.WarningMsg = (remainingAvailableDaysToEnd <= 0) ? "The license is expired !" : "Date time is not correct";
                }
                else if (remainingAvailableDaysToEnd <= warningDay)
                {
                    li.WarningMsg = string.Format("The license will be expired after {0} days !", remainingAvailableDaysToEnd);
                }
            }
            catch (Exception)
            {
            }

            // If any step throws, the object is returned with whatever fields were set before the
            // failure.
            return li;
        }

        /// <summary>Document numbers (InvoiceNumber.InvID) of the instalment payments (LoanLogic.SetClosePayment, SetLoanAmount).</summary>
        public const string InvoiceTypeIstihkak = "Istihkak";
    }
}
