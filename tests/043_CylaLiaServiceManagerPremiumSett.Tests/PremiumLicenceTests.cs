using System;
using System.IO;
using CylaLia.License.Data.Models.Premium;
using CylaLia.License.Data.Tools;
using CylaLia.LicenseServer.API.Managers.Premium;
using Xunit;

namespace CylaLia.ServiceManager.PremiumSettings.Tests
{
    /// <summary>
    /// The Premium settings program runs the Premium licence manager in process (LicenseView: a
    /// manager per view, LoadLicenseFile on Save, then company, IsValid and IsTrial for the status).
    /// The view is a WPF control, which Mono cannot load, so the test makes those calls in its
    /// order. The server's files go to a temp folder.
    /// </summary>
    public class PremiumLicenceTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "premium-settings-" + Guid.NewGuid().ToString("N"));

        public PremiumLicenceTests()
        {
            Directory.CreateDirectory(dir);
            FileManager.DataFolder = Path.Combine(dir, "License Server");
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void WithoutALicenceFile_TheViewGetsAnEmptyCompanyAndNoTrialBeforeAnInstallDateIsRecorded()
        {
            var manager = new PremiumLicenseManager();

            PremiumCompany company = manager.GetCompany;
            Assert.Null(company.CompanyName);
            Assert.Null(company.CompanyVersion);
            Assert.Equal("", string.Join(", ", manager.GetLegalVersions));
            Assert.False(manager.IsValid(company.CompanyVersion));
            Assert.False(manager.IsTrial);
            Assert.Equal(-1, manager.DaysLeft);
        }

        [Fact]
        public void UnsignedPremiumLicence_IsStoredButNeitherValidNorTrial()
        {
            var manager = new PremiumLicenseManager();
            var file = Path.Combine(dir, "premium.xml");
            File.WriteAllText(file, "<PremiumLicense Licence=\"P1\"><CompanyName>ACME</CompanyName><CompanyNIP>123</CompanyNIP><SAPVersions>10</SAPVersions>"
                + "<HardwareKey>" + manager.GetHardwareKey + "</HardwareKey><ExpirationDate>2099-01-01T00:00:00</ExpirationDate></PremiumLicense>");

            Assert.True(manager.LoadLicenseFile(file));

            PremiumCompany company = manager.GetCompany;
            Assert.Equal("ACME", company.CompanyName);
            Assert.Equal("10", company.CompanyVersion);
            Assert.False(manager.IsValid(company.CompanyVersion));
            Assert.False(manager.IsTrial);
            Assert.True(File.Exists(manager.LicenseFilePath));
        }
    }
}
