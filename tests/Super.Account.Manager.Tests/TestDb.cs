using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager;
using Super.Account.Manager.BusinessLogic;
using Super.Account.Manager.Common;
using Xunit;

// Every test shares one database (loaded from db/ by db/start.sh before the run) and the
// program's static start-up state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Super.Account.Manager.Tests
{
    /// <summary>
    /// Shared log-in for all tests. The user is created once and kept for later runs.
    /// </summary>
    public static class TestDb
    {
        public const string Login = "tester", Password = "secret";

        // Mono's DbProviderFactories keeps its own SqlClient before App.config's entry.
        static TestDb() => SqlClient.Stub.SqlClientFactory.Register();

        /// <summary>Logs in as the program does at start, making the user through SetUsers the first time.</summary>
        public static User LogIn()
        {
            // Creates the tester only on the first run against this database.
            if (!SystemLogic.GetUsers().Any(u => u.LoginName == Login))
            {
                SystemLogic.SetUsers(new List<User> { new User { Status = "N", LoginName = Login, NewPassword = Password, Name = "Tester", Type = Super.Base.Util.Enums.UserType.OWNER } });
            }
            StartupInfo.CurrentUser = SystemLogic.Login(Login, Password);
            // Runs after CurrentUser is set, in the order the program uses at start.
            LoanLogic.SetLoanDefaultValues();
            return StartupInfo.CurrentUser;
        }
    }
}
