/*
 * Checks that a new InstallContext carries its version in the header and folder, which setters
 * raise PropertyChanged, and how the connection string chooses its credentials.
 */
using System.Collections.Generic;
using Xunit;

namespace EldeMex.Tests
{
    public class InstallContextTests
    {
        [Fact]
        public void NewContextHasVersionedHeaderAndFolder()
        {
            var context = new InstallContext();
            Assert.Equal("Commerce 1.0.0", context.HeaderVersion);
            Assert.EndsWith("-1.0.0", context.InstallLocation);
        }

        [Fact]
        public void OnlyThreePropertiesRaisePropertyChanged()
        {
            var context = new InstallContext();
            var names = new List<string>();
            // Names are recorded in order, so the assertion checks both which properties notify
            // and the order they fire in.
            context.PropertyChanged += (sender, e) => names.Add(e.PropertyName);
            context.InstallLocation = "folder";
            context.SqlIntegratedAuthentication = true;
            context.AdminPassword = "pw";
            context.SqlServerName = "db";
            context.AdminUser = "admin";
            // SqlServerName and AdminUser are set but expected absent, so adding notification to
            // them fails this test.
            Assert.Equal(new[] { "InstallLocation", "SqlIntegratedAuthentication", "AdminPassword" }, names);
        }

        [Theory]
        [InlineData(true, "Server=db;Integrated Security=true;")]
        [InlineData(false, "Server=db;User Id=sa;Password=pw;")]
        [InlineData(null, "Server=db;User Id=sa;Password=pw;")]
        public void BuildConnectionStringUsesChosenCredentials(bool? integrated, string expected)
        {
            // A null flag is expected to act like false and use the user name and password.
            var context = new InstallContext { SqlServerName = "db", SqlUserName = "sa", SqlPassword = "pw", SqlIntegratedAuthentication = integrated };
            Assert.Equal(expected, context.BuildConnectionString());
        }
    }
}
