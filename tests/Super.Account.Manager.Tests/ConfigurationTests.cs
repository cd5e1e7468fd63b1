/*
 * Tests the static Configuration settings: the typed properties read their values from whatever
 * LoanConfiguration rows are loaded, and CONNECTION_URL is built from ServerURL. Each test swaps
 * one static value and puts it back in a finally block, because that static state is shared with
 * every other test in the process.
 */
using System.Collections.Generic;
using Super.Account.Manager.Common;
using Xunit;

namespace Super.Account.Manager.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void TypedSettingsReadTheLoadedRows()
        {
            // Kept so the finally block can restore it; without that, later tests would see only
            // these four rows.
            var saved = Configuration.LoanConfigurations;
            try
            {
                Configuration.LoanConfigurations = new List<LoanConfiguration>
                {
                    new LoanConfiguration { ConfigurationID = "LoanLossPercent", Value = "2.5" },
                    new LoanConfiguration { ConfigurationID = "LoanWaitDay", Value = "30" },
                    new LoanConfiguration { ConfigurationID = "RateTotal", Value = "true" },
                    new LoanConfiguration { ConfigurationID = "System_ID", Value = "Lombard" },
                };
                Assert.Equal(2.5m, Configuration.LoanLossPercent);
                Assert.Equal(30, Configuration.LoanWaitDay);
                Assert.True(Configuration.RateTotal);
                // No row is loaded for this setting, so the property falls back to zero instead of
                // throwing.
                Assert.Equal(0m, Configuration.MinInterestAmount);
                Assert.Equal("", Configuration.GetConfigurationById("Missing"));
                // StartupInfo.SystemID comes from the "System_ID" row, so swapping the rows
                // changes it too.
                Assert.Equal(Super.Base.Util.Enums.SystemID.Lombard, StartupInfo.SystemID);
            }
            finally
            {
                Configuration.LoanConfigurations = saved;
            }
        }

        [Fact]
        public void ServerThatIsNotLocalIsReachedWithTheConfiguredLoginAndACheckedCertificate()
        {
            var saved = Configuration.ServerURL;
            // A host that is not the local server switches the connection string to the configured
            // login and leaves out the certificate-trust option.
            Configuration.ServerURL = "db.branch.local";
            try
            {
                Assert.DoesNotContain("TrustServerCertificate", Configuration.CONNECTION_URL);
                Assert.EndsWith("User id=sam; Password=sam-secret;", Configuration.CONNECTION_URL);
            }
            finally
            {
                Configuration.ServerURL = saved;
            }
        }
    }
}
