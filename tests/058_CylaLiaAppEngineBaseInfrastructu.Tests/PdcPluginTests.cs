using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using CylaLia.Core.Connection.Factory;
using SAPbobsCOM;
using Newtonsoft.Json.Linq;
using Xunit;

// Each test class starts its own host; the hosts share the process's static connection state, so one runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CylaLia.AppEngine.Host.Tests
{
    /// <summary>
    /// The PDC plug-in (011, 062) loaded by the host from its plug-in folder (Plugins/PDC, manifest.json), asked
    /// over HTTP as the PDC terminal (075) asks it: pdc/api/{controller}/{route}.
    /// </summary>
    public class PdcPluginTests : IClassFixture<HostFixture>
    {
        private readonly HostFixture host;

        public PdcPluginTests(HostFixture host)
        {
            this.host = host;
            // ProcessForce in the test's company: its configuration (no company time zone) and the tables of the
            // objects the tests book and read.
            LicenceGate.BehindTheGate();
            var company = Company;
            if (!((UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables)).GetByKey("CT_PF_CONFIG"))
            {
                ProcessForceTables.Table(company, "CT_PF_CONFIG", BoUTBTableType.bott_NoObject, new[]
                {
                    ProcessForceTables.Field("TimeZone", BoFieldTypes.db_Alpha, 1), ProcessForceTables.Field("PDWaySet", BoFieldTypes.db_Alpha, 1),
                    ProcessForceTables.Field("PDCBlockTimeType", BoFieldTypes.db_Alpha, 1)
                });
                host.Scalar("INSERT INTO \"@CT_PF_CONFIG\" (\"Code\", \"Name\", \"U_TimeZone\", \"U_PDWaySet\") VALUES ('1', '1', 'N', 'S')");
            }
        }

        [Fact]
        public void InformationGivesThePluginVersionAndTheSessionsCompany()
        {
            Assert.Equal("1.0.0.0", Read("pdc/api/Information/GetPluginVersion").ToObject<string>());
            DateTime.ParseExact(Read("pdc/api/Information/GetSystemDateTime").ToObject<string>(), "yyyy-MM-dd HH:mm:ss", null);
            Assert.Equal("dst_HANADB", Read("pdc/api/Information/GetDBType").ToObject<string>());
            Assert.Equal(host.CompanyDB, Read("pdc/api/Information/GetDBName").ToObject<string>());
        }

        [Fact]
        public void DownloadListsTheFilesBesideThePluginAndServesOne()
        {
            var folder = Path.Combine(host.Folder, "Plugins", "PDC", "Download");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "terminal.txt"), "PDC terminal");

            var file = Read("pdc/api/Download/GetDownloadFiles")["Files"].Single();
            Assert.Equal("terminal.txt", (string)file["FileName"]);

            var answer = host.Get(((string)file["DownloadLink"]).Replace('\\', '/').TrimStart('/'));
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            Assert.Equal("terminal.txt", answer.Content.Headers.ContentDisposition.FileName);
            Assert.Equal("PDC terminal", Encoding.UTF8.GetString(answer.Content.ReadAsByteArrayAsync().Result));

            Assert.Equal(HttpStatusCode.NotFound, host.Get("pdc/api/Download/DownloadFile/missing.txt").StatusCode);
        }

        /// <summary>The DI company of the test's session (the host keeps it in Core's ConnectionHolder under the session's token).</summary>
        private Company Company
        {
            get
            {
                Assert.NotNull(host.Token); // signed in
                return DIConnectionFactory.Connections.Values.Select(c => c.GetCompany()).First(c => c.CompanyDB == host.CompanyDB);
            }
        }

        private string SessionToken => DIConnectionFactory.Connections.Values.First(c => c.GetCompany().CompanyDB == host.CompanyDB).Token;

        private JToken Read(string path)
        {
            var answer = host.Get(path);
            var body = answer.Content.ReadAsStringAsync().Result;
            Assert.True(answer.StatusCode == HttpStatusCode.OK, path + ": " + body);
            return JToken.Parse(body);
        }
    }
}
