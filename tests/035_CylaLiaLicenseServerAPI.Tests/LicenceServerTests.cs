using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Xml.Serialization;
using CylaLia.License.Client;
using CylaLia.License.Client.Exceptions;
using CylaLia.License.Client.Models;
using CylaLia.License.Data.Models.DatabaseCredentials;
using Xunit;

namespace CylaLia.LicenseServer.API.Tests
{
    /// <summary>
    /// Each job of the licence server, called over HTTP through the clients of part 033. No vendor
    /// private key exists here, so every licence file is unsigned or forged and must be refused; the
    /// trial has no install date on this machine, so it counts as over.
    /// </summary>
    [Collection("server")]
    public class LicenceServerTests
    {
        private const string Product = "FDE1018B-0000-0000-0000-000000000000";
        private readonly LicenceServerFixture server;

        public LicenceServerTests(LicenceServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Signs with a fresh random RSA key, giving a well-formed enveloped signature that the
        /// server must still refuse, because the key is not the vendor's.
        /// </summary>
        private static string Forge(string xml)
        {
            var document = new XmlDocument { PreserveWhitespace = true };
            document.LoadXml(xml);
            using (var rsa = new RSACryptoServiceProvider(1024))
            {
                var signedXml = new SignedXml(document) { SigningKey = rsa };
                // An empty URI signs the whole document. The enveloped transform leaves the
                // Signature element out of the digest, so it can be appended afterwards.
                var reference = new Reference("");
                reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                signedXml.AddReference(reference);
                signedXml.ComputeSignature();
                document.DocumentElement.AppendChild(document.ImportNode(signedXml.GetXml(), true));
            }
            return document.OuterXml;
        }

        [Fact]
        public void AddOnLicenceFile_NotSignedByTheVendorKey_IsRefusedAndNotHeld()
        {
            var client = new LicenseServiceClient(server.Url);
            // The file carries this server's own hardware key, so only the signature can be the
            // reason for refusal.
            string licence = "<LicenceFile Uid=\"L1\"><HardwareKey>" + client.GetHardwareKey() + "</HardwareKey><InstallationNumber>0123</InstallationNumber>"
                + "<Product>" + Product + "</Product><SapVersion>10</SapVersion><Localization>PL</Localization>"
                + "<Modules><Module type=\"CT_Professional\" quantity=\"5\" validFrom=\"2020-01-01T00:00:00\" validTo=\"2099-01-01T00:00:00\" /></Modules></LicenceFile>";

            // The result is the same with and without localization, SAP version and installation
            // number, and the same for unsigned and forged files.
            Assert.Equal("CT_PF_InvelidLicenceSignature", client.LoadLicenceFile(server.WriteFile("unsigned.xml", licence), Product, "PL", "10", "0123"));
            Assert.Equal("CT_PF_InvelidLicenceSignature", client.LoadLicenceFile(server.WriteFile("forged.xml", Forge(licence)), Product));
            // A refused file leaves no licence available.
            Assert.Empty(client.GetAvailableLicences(Product));
        }

        [Fact]
        public void TerminalPluginPremiumAndLabelFiles_NotSignedByTheVendorKey_GiveNoValidLicence()
        {
            string terminal = Forge("<LicenseFile Licence=\"T1\"><CompanyName>ACME</CompanyName><HardwareKey>any</HardwareKey><ExpirationDate>2099-01-01T00:00:00</ExpirationDate><NumberOfLicences>5</NumberOfLicences></LicenseFile>");
            var pdc = new LicenseServiceWmsPdcClient(server.Url);
            Assert.False(pdc.LoadLicense(server.WriteFile("terminal.xml", terminal)));
            Assert.False(pdc.LicenseExists());
            // The plugin client is given the same forged terminal file.
            Assert.False(new LicenseServicePluginClient(server.Url).LoadLicense(server.WriteFile("plugin.xml", terminal)));

            var premium = new LicenseServicePremiumClient(server.Url);
            premium.LoadLicenceFile(server.WriteFile("premium.xml", Forge("<PremiumLicense Licence=\"P1\"><CompanyName>ACME</CompanyName><SAPVersions>10</SAPVersions><HardwareKey>any</HardwareKey><ExpirationDate>2099-01-01T00:00:00</ExpirationDate></PremiumLicense>")));
            // The company name is still read back from the refused file; validity is checked
            // separately.
            Assert.Equal("ACME", premium.GetCompany().CompanyName);
            Assert.False(premium.IsValid("10"));

            var labels = new LicenseServiceNorraZoClient(server.Url);
            labels.LoadLicenceFile("labels", server.WriteFile("labels.xml", Forge("<LicenseFile UID=\"N1\"><Company>ACME</Company><HardwareKey>any</HardwareKey><ExpirationDate>2099-01-01T00:00:00</ExpirationDate><NumberOfLicences>3</NumberOfLicences></LicenseFile>")));
            Assert.False(labels.IsLicenseValid());
        }

        [Fact]
        public void Status_WithoutInstallDate_TrialIsOver()
        {
            var pdc = new LicenseServiceWmsPdcClient(server.Url);
            Assert.Equal("OK", pdc.TestConnection());
            Assert.True(pdc.TrialPeriod());
            // With no install date, the server reports a trial period with -1 days left, and no
            // valid licence.
            Assert.Equal(-1, pdc.TrialLeft());
            Assert.False(pdc.IsLicenseValid());
            // Five groups of eight upper-case hex digits.
            Assert.Matches("^[0-9A-F]{8}(-[0-9A-F]{8}){4}$", pdc.GetHardwareKey());
            Assert.False(new LicenseServiceNorraZoClient(server.Url).IsTrial());
        }

        [Fact]
        public void Seats_OnALicenceNotLoaded_AreRefused()
        {
            var client = new LicenseServiceClient(server.Url);
            Assert.Equal("OK", client.ValidateManager());
            // L9 was never loaded.
            Assert.Equal("CT_PF_NoPFLicenceAssigned", client.ValidateLicence("L9", "0123", "PL", "10"));
            var seats = new List<UserLicenseAssignment> { new UserLicenseAssignment { LicenceUid = "CT_Professional", Assigned = true, UserName = "manager" } };
            Assert.NotEqual("OK", client.AssignUserLicences("L9", "0123", seats));
            // The company-to-licence assignment is stored, keyed by company and address, even
            // though L9 was never loaded.
            Assert.Equal("OK", client.AssignCompanyLicence("SBODEMO", "L9", "127.0.0.1"));
            Assert.Equal("L9", client.GetCompanyLicence("SBODEMO", "127.0.0.1"));
        }

        [Fact]
        public void PdcTerminal_WithoutValidLicence_IsRegisteredButNotAllowed()
        {
            var pdc = new LicenseServiceWmsPdcClient(server.Url);
            // Asking registers the terminal. It then appears in GetAllTerminals with its name,
            // unlicensed; Single also proves it was registered only once.
            Assert.False(pdc.IsUserAllowed("TERMINAL-1", "Line1", "pdc-host"));
            Assert.False(pdc.IsTerminalLicensed("TERMINAL-1"));
            var terminal = pdc.GetAllTerminals().Single(t => t.TerminalID == "TERMINAL-1");
            Assert.Equal("Line1", terminal.TerminalName);
            Assert.False(terminal.LicenceAssigned);
        }

        [Fact]
        public void TerminalUser_Unknown_GetsNoSapLogin()
        {
            Assert.Null(new LicenseServiceWmsPdcClient(server.Url).ValidateTerminalUser("nobody", "secret"));
        }

        [Fact]
        public void PluginApprovalHandshake_WithoutValidLicence_FailsAndEndpointIsNotLicensed()
        {
            string pluginKey;
            // A new key pair that the server does not know, so approval must fail.
            using (var rsa = new RSACryptoServiceProvider(2048))
                pluginKey = rsa.ToXmlString(true);
            var plugin = new LicenseServicePluginClient(server.Url, pluginKey);
            Assert.False(plugin.Aprove(1));
            Assert.False(plugin.IsTerminalLicensed("key", 1));
        }

        [Fact]
        public void LabelPrinterCodes_AreKeptButNotLicensedWithoutLicence()
        {
            var labels = new LicenseServiceNorraZoClient(server.Url);
            // Printer codes are kept, and read back in the same order, even without a licence.
            labels.SavePrinterCodes(new List<string> { "ZEBRA-1", "ZEBRA-2" });
            Assert.Equal(new[] { "ZEBRA-1", "ZEBRA-2" }, labels.GetPrinterCodes());
            Assert.False(labels.IsPrinterLicensed("ZEBRA-1"));
        }

        [Fact]
        public void Premium_WithoutValidLicence_IsNotValidForAnyVersion()
        {
            var premium = new LicenseServicePremiumClient(server.Url);
            // The connection works, so the false below comes from the licence, not from the
            // connection.
            Assert.True(premium.HasConnection());
            Assert.False(premium.IsValid("10"));
            Assert.False(premium.IsTrial());
        }

        [Fact]
        public void DatabaseCredentials_ForCompanyNotConfigured_AreRefused()
        {
            // The broker's configuration file names one HANA server (BoDbType 9) with one company.
            var configuration = new DatabaseCredentials
            {
                Servers = new List<DatabaseCredentials.ServerCredEntry>
                {
                    new DatabaseCredentials.ServerCredEntry("127.0.0.1:5432")
                    {
                        DBType = 9,
                        Companies = new List<DatabaseCredentials.DatabaseCredEntry> { new DatabaseCredentials.DatabaseCredEntry { DatabaseName = "SBODEMO" } }
                    }
                }
            };
            // The server reads CompanyLicenses/CompanyData.xml in its data folder. The file is
            // written, with the same serializer type, before the request that reads it.
            string folder = Directory.CreateDirectory(Path.Combine(server.DataFolder, "CompanyLicenses")).FullName;
            using (var file = File.Create(Path.Combine(folder, "CompanyData.xml")))
                new XmlSerializer(typeof(DatabaseCredentials)).Serialize(file, configuration);

            // The client turns the server's error into LicenseServerException carrying this
            // message name. The server's own reason is checked over plain HTTP below.
            var ex = Assert.Throws<LicenseServerException>(() => new LicenseServiceWmsPdcClient(server.Url).GetDbCredentials("OTHER", "127.0.0.1:5432"));
            Assert.Contains(nameof(LicenseServerMessages.CT_PF_CannotConnectLicenceService), ex.Message);
            // The server's reason: the company (code 1), or the server and the company (code 2), are not configured.
            using (var http = new HttpClient { BaseAddress = new Uri(server.Url) })
            {
                var response = http.GetAsync("api/Database/GetDbCredentials?companyName=OTHER&serverAddress=127.0.0.1:5432").Result;
                Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
                Assert.Equal("There is no matching DatabaseName and ServerName in configuration file. [OTHER][127.0.0.1:5432] code:1", response.Content.ReadAsStringAsync().Result);
                // A known company on an unknown server address gives code 2.
                response = http.GetAsync("api/Database/GetDbCredentials?companyName=SBODEMO&serverAddress=hana-host:30015").Result;
                Assert.EndsWith("[SBODEMO][hana-host:30015] code:2", response.Content.ReadAsStringAsync().Result);
            }
        }
    }
}
