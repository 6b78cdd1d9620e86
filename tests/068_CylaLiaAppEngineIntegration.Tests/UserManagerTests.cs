using System;
using System.IO;
using CylaLia.AppEngine.Integration.SAP.Services.Users;
using Xunit;

namespace CylaLia.AppEngine.Integration.Tests
{
    public class UserManagerTests
    {
        /// <summary>
        /// Each test gets a fresh file in the temp folder and deletes it in finally.
        /// </summary>
        private static string NewFile() => Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wtk");

        [Fact]
        public void SavedCredentialsAreStoredProtectedAndReadBackReplacingTheOldPassword()
        {
            var file = NewFile();
            try
            {
                var users = new UserManager(file);
                users.SaveCredentials(new Credentials { ServerInsance = "hana:30015", Schema = "SBODEMO", UserName = "manager", Password = "first" });
                // Same server, schema and user replaces the entry, so one entry remains, holding
                // the second password.
                users.SaveCredentials(new Credentials { ServerInsance = "hana:30015", Schema = "SBODEMO", UserName = "manager", Password = "second" });

                Assert.Equal("second", users.GetCredentials("hana:30015", "SBODEMO", "manager").Password);
                Assert.Single(users.ReadCredensials());
                // The file holds the credentials in protected form, so the plain password must not
                // appear in it.
                Assert.DoesNotContain("second", File.ReadAllText(file));
                Assert.Null(users.GetCredentials("hana:30015", "SBODEMO", "other"));
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void UnreadableFileIsResetToAnEmptyList()
        {
            var file = NewFile();
            try
            {
                File.WriteAllText(file, "not protected data");
                // Content that cannot be unprotected is dropped on load, and the file is
                // rewritten.
                var users = new UserManager(file);

                Assert.Empty(users.ReadCredensials());
                Assert.NotEqual("not protected data", File.ReadAllText(file));
            }
            finally { File.Delete(file); }
        }
    }
}
