/*
 * Exercises two flows. One is the database backup, clear and restore round trip. The other is the
 * upload of recorded backups to an S3-compatible store served on the local machine by s3rver. Each
 * test works in its own temporary folder from NewFolder and deletes it at the end. The upload test
 * keeps an S3rver instance running for its whole body and creates the bucket only after the first
 * send has failed. That way the failure and the success are both recorded on the same MailInfo
 * row.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Amazon.S3;
using Super.Account.Manager.BusinessLogic;
using Xunit;

namespace Super.Account.Manager.Tests
{
    /// <summary>Backup, clear and restore of the database, and the off-site copy of a backup in R2 (here s3rver).</summary>
    public class BackupTests
    {
        /// <summary>
        /// A GUID without dashes makes each folder name new. The full path is returned.
        /// </summary>
        private static string NewFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "sam-backup-" + Guid.NewGuid().ToString("N"))).FullName;

        [Fact]
        public void BackupClearAndRestoreBringTheLoansBack()
        {
            var user = TestDb.LogIn();
            var bill = LoanTests.MakeLoan(DateTime.Today, 500);
            // The "F" counter as it stands after the first loan and before the backup.
            var number = SystemLogic.GetInvoiceNumberLoan1("F")[0];
            var dir = NewFolder();

            // Besides the returned .sql script, the backup writes per-table text files. The bill
            // table's file contains the loan's bill number.
            var file = SystemLogic.BackupDB(dir);
            Assert.EndsWith(".sql", file);
            Assert.Contains(bill.BillNo, File.ReadAllText(Directory.GetFiles(dir, "*.loan.billhdr.txt").Single()));

            // Made after the backup. It also takes an "F" number, so the counter now stands at
            // number + 1.
            var later = LoanTests.MakeLoan(DateTime.Today, 300);
            SystemLogic.ClearDB(dir);
            Assert.Equal(2, Directory.GetFiles(dir, "*.sql").Length);   // ClearDB backs up first
            var db = new AxiomDataContext();
            Assert.False(db.BillHdrs.Any() || db.OtherTransactions.Any() || db.DailyInfos.Any());
            // The counter still reads number + 1, so clearing kept the numbering settings.
            Assert.Equal(number + 1, SystemLogic.GetInvoiceNumberLoan1("F")[0]);   // settings, users and borrowers stay
            Assert.Contains(SystemLogic.GetUsers(), u => u.UserID == user.UserID);
            Assert.True(db.Borrowers.Any(b => b.RegNo == later.RegisterNo));

            // Restores the first backup, not the one ClearDB made just now.
            SystemLogic.GetRestoreDBLogicalInfo(file, "Lombard", dir);
            db = new AxiomDataContext();
            Assert.Equal(500, db.BillHdrs.Single(b => b.BillHdrID == bill.BillHdrID).LoanAmount);
            Assert.True(db.OtherTransactions.Any(t => t.BillHdrID == bill.BillHdrID));
            Assert.False(db.BillHdrs.Any(b => b.BillHdrID == later.BillHdrID));   // made after the backup
            // The counter is back at its value when the backup was taken.
            Assert.Equal(number, SystemLogic.GetInvoiceNumberLoan1("F")[0]);
            Assert.False(File.Exists(file));                                       // the restored backup's script is kept bzip2-compressed
            // "BZh" is the header every bzip2 stream starts with.
            Assert.Equal("BZh", Encoding.ASCII.GetString(File.ReadAllBytes(file.Replace(".sql", ".bz")), 0, 3));
            // A second restore from the same path, whose .sql file is now gone, throws.
            Assert.Throws<InvalidOperationException>(() => SystemLogic.GetRestoreDBLogicalInfo(file, "Lombard", dir));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SendMailInfoUploadsTheNewestUnsentBackup()
        {
            TestDb.LogIn();
            var dir = NewFolder();
            var file = SystemLogic.BackupDB(dir);
            // Dates far in the future make these two records the newest unsent backups.
            DateTime older = new DateTime(2091, 1, 1), newer = new DateTime(2091, 1, 2);
            SystemLogic.SaveMailInfo(older, file);
            SystemLogic.SaveMailInfo(newer, file);
            SystemLogic.SaveMailInfo(newer, "/elsewhere.sql");              // a day keeps its first backup
            using (new S3rver())
            {
                // No bucket yet: the error is kept with the backup record.
                Assert.ThrowsAny<Exception>(() => SystemLogic.SendMailInfo());
                // The failed send leaves IsSent at 0 and stores its error text on the newer
                // record.
                var failed = new AxiomDataContext().MailInfos.Single(m => m.DailyInfoID == newer);
                Assert.Equal(0, failed.IsSent);
                Assert.NotNull(failed.ErrorText);

                var settings = ConfigurationManager.AppSettings;
                // Creates the bucket with the same settings the logic reads. ForcePathStyle puts
                // the bucket name in the URL path, since the local endpoint has no per-bucket host
                // names.
                using (var client = new AmazonS3Client(settings["R2AccessKey"], settings["R2SecretKey"], new AmazonS3Config { ServiceURL = settings["R2ServiceUrl"], ForcePathStyle = true }))
                    client.PutBucket(settings["R2BucketName"]);
                var sent = SystemLogic.SendMailInfo();
                // The newest unsent record is sent first.
                Assert.Equal(newer, sent.DailyInfoID);
                var saved = new AxiomDataContext().MailInfos.Single(m => m.DailyInfoID == newer);
                Assert.Equal(1, saved.IsSent);
                Assert.Equal(file, saved.BackupFilePath);
                Assert.Equal(sent.DownloadLink, saved.DownloadLink);
                Assert.EndsWith("KB", saved.FileSize);
                // The stored link serves back exactly the bytes of the backup file.
                Assert.Equal(File.ReadAllBytes(file), new WebClient().DownloadData(saved.DownloadLink));
                // Once the newer record is sent, the older one is next.
                Assert.Equal(older, SystemLogic.SendMailInfo().DailyInfoID);
            }
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The s3rver of tests/node_modules (tests/package.json) on the App.config endpoint, for one test:
        /// bound to 127.0.0.1, ended after five minutes at most, stopped when disposed. Another run may hold
        /// the port for a moment; then it is tried again.
        /// </summary>
        private sealed class S3rver : IDisposable
        {
            /// <summary>
            /// Each server gets its own empty data folder, deleted on Dispose.
            /// </summary>
            private readonly string dir = NewFolder();
            private readonly Process process;

            public S3rver()
            {
                // The port comes from the same service URL that SendMailInfo uses.
                var url = new Uri(ConfigurationManager.AppSettings["R2ServiceUrl"]);
                // The script path is four directories up from the test binaries.
                var script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../node_modules/s3rver/bin/s3rver.js"));
                // Up to 60 starts, one second apart, cover the time another run may hold the port.
                for (var tries = 0; tries < 60; tries++)
                {
                    // timeout ends the server after 300 seconds even if Dispose never runs. The -s
                    // flag keeps s3rver's output short.
                    process = Process.Start(new ProcessStartInfo("timeout", $"300 node \"{script}\" -d \"{dir}\" -a 127.0.0.1 -p {url.Port} -s")
                    { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                    string line;
                    // Reads output until the line saying the server is listening. End of output
                    // means the process has died.
                    while ((line = process.StandardOutput.ReadLine()) != null && !line.Contains("listening")) { }
                    if (line != null) return;
                    process.WaitForExit();
                    System.Threading.Thread.Sleep(1000);
                }
                // After all tries fail, the last attempt's error output goes into the message.
                throw new InvalidOperationException("s3rver did not start: " + process.StandardError.ReadToEnd());
            }

            public void Dispose()
            {
                // The signal goes to timeout, which passes it on to node. Waiting for exit before
                // deleting the folder keeps the server from still writing into it.
                Process.Start("kill", process.Id.ToString()).WaitForExit();   // timeout passes it on to s3rver
                process.WaitForExit();
                Directory.Delete(dir, true);
            }
        }
    }
}
