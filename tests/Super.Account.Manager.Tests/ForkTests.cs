using System;
using System.Collections.Generic;
using System.Linq;
using Super.Account.Manager.BusinessLogic;
using Super.Account.Manager.Data.Loan;
using Super.Base.Util;
using Xunit;

namespace Super.Account.Manager.Tests
{
    /// <summary>Areas 15, 16: BelriVia pledge and sales lists (A13), Super-Account interest and grace settings (A2) and payment info (A5).</summary>
    public class ForkTests
    {
        private static InterestConfig Tier(int goodsGroupId, decimal parts, decimal percent, Status status = Status.Normal) =>
            new InterestConfig { GoodsGroupID = goodsGroupId, Parts = parts, Percent = percent, Note = "tier", Status = status.ToInt(), CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };

        [Fact]
        public void InterestConfigCreateEditToggleDelete()
        {
            TestDb.LogIn();
            var config = Tier(2, 1000, 0.03m);
            Assert.True(LoanLogic.InterestConfigCreate(config).IsSuccess);
            Assert.True(config.InterestConfigID > 0);

            var result = LoanLogic.InterestConfigEdit(new InterestConfig { InterestConfigID = config.InterestConfigID, Note = "edited", Parts = 2000, Percent = 0.02m, Status = Status.Normal.ToInt() });
            Assert.True(result.IsSuccess);
            var saved = new AxiomDataContext().InterestConfigs.Single(c => c.InterestConfigID == config.InterestConfigID);
            Assert.Equal((2, "edited", 2000m, 0.02m, 2), (saved.GoodsGroupID, saved.Note, saved.Parts, saved.Percent, saved.Status));

            Assert.True(LoanLogic.InterestConfigToggleDelete(new InterestConfig { InterestConfigID = config.InterestConfigID, Status = Status.Deleted.ToInt() }).IsSuccess);
            saved = new AxiomDataContext().InterestConfigs.Single(c => c.InterestConfigID == config.InterestConfigID);
            Assert.Equal(("edited", Status.Deleted.ToInt()), (saved.Note, saved.Status));

            // A save the database refuses comes back as a failed result, not as an exception.
            result = LoanLogic.InterestConfigEdit(new InterestConfig { InterestConfigID = config.InterestConfigID, Note = new string('x', 501) });
            Assert.False(result.IsSuccess);
            Assert.Contains("Note", result.Message);
            Assert.Equal("edited", new AxiomDataContext().InterestConfigs.Single(c => c.InterestConfigID == config.InterestConfigID).Note);
        }

        [Fact]
        public void GracePeriodCreateEditToggleDelete()
        {
            TestDb.LogIn();
            var period = new GracePeriod { Days = 5, Note = "five", Status = Status.Normal.ToInt() };
            Assert.True(LoanLogic.GracePeriodCreate(period).IsSuccess);
            Assert.True(period.GracePeriodID > 0);

            Assert.True(LoanLogic.GracePeriodEdit(new GracePeriod { GracePeriodID = period.GracePeriodID, Days = 7, Note = "seven", Status = Status.Normal.ToInt() }).IsSuccess);
            var saved = new AxiomDataContext().GracePeriods.Single(g => g.GracePeriodID == period.GracePeriodID);
            Assert.Equal((7, "seven", 2), (saved.Days, saved.Note, saved.Status));

            Assert.True(LoanLogic.GracePeriodToggleDelete(new GracePeriod { GracePeriodID = period.GracePeriodID, Status = Status.Deleted.ToInt() }).IsSuccess);
            saved = new AxiomDataContext().GracePeriods.Single(g => g.GracePeriodID == period.GracePeriodID);
            Assert.Equal((7, Status.Deleted.ToInt()), (saved.Days, saved.Status));

            var refused = LoanLogic.GracePeriodCreate(new GracePeriod { Days = 1, Note = new string('x', 501) });
            Assert.False(refused.IsSuccess);
        }

        [Fact]
        public void CalcInterestAmountByTiersAndFirstLiveConfig()
        {
            // 3% on the first 1000, 2% on the rest (a tier without Parts takes what is left).
            var tiers = new[] { Tier(1, 1000, 0.03m), Tier(1, 0, 0.02m) };
            Assert.Equal(40m, LoanLogic.CalcInterestAmount(tiers, 1500));
            Assert.Equal(15m, LoanLogic.CalcInterestAmount(tiers, 500));
            Assert.Equal(0m, LoanLogic.CalcInterestAmount(tiers, 0));

            var data = new[]
            {
                new InterestConfigData { Config = tiers[0], Status = Status.Deleted.ToInt() },
                new InterestConfigData { Config = tiers[1], Status = Status.Normal.ToInt() },
            };
            Assert.Same(tiers[1], LoanLogic.CalcInterestAmount(data, 1500));
            Assert.Null(LoanLogic.CalcInterestAmount(data.Take(1).ToArray(), 1500));
        }
    }
}
