using System;
using System.Linq;
using Super.Account.Manager.BusinessLogic;
using Xunit;

namespace Super.Account.Manager.Tests
{
    public class ContactTests
    {
        static readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 8);

        [Fact]
        public void SaveTemplateAddsUpdatesAndDeletes()
        {
            TestDb.LogIn();
            string name = "T" + Tag;
            LoanLogic.SaveTemplate(new Template { Status = "A", Name = name, DisplayName = "Bill", DesignFileBlob = new byte[] { 1, 2 } });
            var saved = LoanLogic.GetTemplatesByName(name).Single();
            Assert.Equal(new byte[] { 1, 2 }, saved.DesignFileBlob);

            LoanLogic.SaveTemplate(new Template { Status = "U", Id = saved.Id, Name = name, DisplayName = "Receipt", DesignFileBlob = new byte[] { 3 } });
            Assert.Contains(LoanLogic.GetTemplates(), t => t.Id == saved.Id && t.DisplayName == "Receipt" && t.DesignFileBlob.SequenceEqual(new byte[] { 3 }));

            LoanLogic.SaveTemplate(new Template { Status = "D", Id = saved.Id });
            Assert.Empty(LoanLogic.GetTemplatesByName(name));
        }
    }
}
