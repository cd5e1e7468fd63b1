/*
 * Runs one start-up pass: registers the SqlClient provider factory, creates an OWNER account when
 * there are no users, logs in with the command-line credentials, then loads loan defaults and
 * licence state, saves the session log and prints what was loaded.
 */
using System;
using System.Collections.Generic;
using Super.Account.Manager;
using Super.Account.Manager.BusinessLogic;
using Super.Account.Manager.Common;
using Super.Base.Util.Enums;

// What the program does when it starts: first user, login, trial state, session log.
class Program
{
    static void Main(string[] args)
    {
        // Runs before anything that touches the database.
        SqlClient.Stub.SqlClientFactory.Register();
        // The login and password come from the first two arguments, and each falls back to
        // "admin".
        string login = args.Length > 0 ? args[0] : "admin", password = args.Length > 1 ? args[1] : "admin";
        // Only an empty user list gets this account, so later runs keep their existing accounts
        // and passwords.
        if (SystemLogic.GetUsers().Count == 0)
        {
            SystemLogic.SetUsers(new List<User> { new User { Status = "N", LoginName = login, NewPassword = password, Name = "Administrator", Type = UserType.OWNER } });
        }
        StartupInfo.CurrentUser = SystemLogic.Login(login, password);
        LoanLogic.SetLoanDefaultValues();
        StartupInfo.LicenseInfo = SystemLogic.GetLicenseInfo(false);
        SystemLogic.SaveUserLog();

        Console.WriteLine($"Logged in: {StartupInfo.CurrentUser.LoginName} ({StartupInfo.CurrentUser.Name}, {StartupInfo.CurrentUser.Type}), owner: {StartupInfo.OwnerName}");
        Console.WriteLine($"Loan defaults: {Configuration.LoanConfigurations.Count} settings, {Configuration.LoanTimes.Count} loan terms, {Configuration.LoanInterestConfigs.Count} interest tiers, shortest term {Configuration.MinLoanDay} days");
        Console.WriteLine($"Licence: {StartupInfo.LicenseInfo.LicenseType}, {StartupInfo.LicenseInfo.StatusInfo} {StartupInfo.LicenseInfo.WarningMsg}");
    }
}
