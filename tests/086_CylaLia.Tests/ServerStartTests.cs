using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Xml.Linq;
using CylaLia.Configuration;
using CylaLia.ConfigurationWMS;
using Xunit;

namespace CylaLia.WMS.Server.Tests
{
    /// <summary>
    /// The WMS server's own Main, in an application domain whose entry program it is (085's installer finds its
    /// definitions beside the entry program), with the sapUser/sapPassword settings, its configuration naming one new
    /// company: a database of the test's own, dropped at the end. The install's procedure step needs ProcessForce's
    /// CT_PF_INSTALL on HANA, which a new company lacks: the install stops there, after the tables, UDOs and fields,
    /// and the server logs it (NLog.config beside the exe: logs/), leaves the company out and serves (README).
    /// </summary>
    public class ServerStartTests
    {
        [Fact]
        public void StartWithSapUser_InstallsTheWMSTablesUDOsAndFieldsInANewCompany_ThenServes()
        {
            string company = "WMS_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant(), config = Path.GetTempFileName();
            string bin = Path.GetDirectoryName(typeof(Host.Program).Assembly.Location), exe = Path.Combine(bin, "CylaLia.WMS.Server.Host.exe");
            var settings = XDocument.Load(exe + ".config");
            foreach (var add in settings.Root.Element("appSettings").Elements("add"))
                if ((string)add.Attribute("key") == "sapUser" || (string)add.Attribute("key") == "sapPassword")
                    add.SetAttributeValue("value", (string)add.Attribute("key") == "sapUser" ? ServerFixture.UserName : ServerFixture.Password);
            settings.Save(config);
            int port = ServerFixture.FreePort();
            ServerFixture.Admin("CREATE DATABASE \"" + company + "\"");
            var domain = AppDomain.CreateDomain("WMS server", null, new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = config });
            try
            {
                domain.SetData("company", company);
                domain.SetData("port", port);
                domain.DoCallBack(Configure);
                Exception failure = null;
                new Thread(() => { try { domain.ExecuteAssembly(exe); } catch (Exception e) { failure = e; } }) { IsBackground = true }.Start();
                HttpResponseMessage info = null;
                using (var http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:" + port + "/") })
                    for (int i = 0; i < 600 && info == null && failure == null; i++)
                        try { info = http.GetAsync("Api/info").Result; } catch (AggregateException) { Thread.Sleep(500); }

                Assert.Null(failure);
                Assert.Equal(HttpStatusCode.OK, info.StatusCode);
                Assert.Equal(1L, ServerFixture.Scalar(company, "SELECT COUNT(*) FROM information_schema.tables WHERE table_name = '@CT_WMS_OCCT'"));
                Assert.NotEqual(0L, ServerFixture.Scalar(company, "SELECT COUNT(*) FROM \"" + company + "\".\"OUDO\" WHERE \"Code\" LIKE 'CT_WMS%'"));
                Assert.Equal(1L, ServerFixture.Scalar(company, "SELECT COUNT(*) FROM information_schema.columns WHERE table_name = 'OWTQ' AND column_name = 'U_Dismiss'"));
                string logs = "";   // a log a day: a start that runs past midnight writes in two
                foreach (string log in Directory.GetFiles(Path.Combine(bin, "logs"), "*.log"))
                    using (var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                        logs += reader.ReadToEnd();
                Assert.Contains("Company " + company + ": the WMS install stopped", logs);
            }
            finally
            {
                AppDomain.Unload(domain);
                Npgsql.NpgsqlConnection.ClearAllPools();
                try { ServerFixture.Admin("DROP DATABASE IF EXISTS \"" + company + "\" WITH (FORCE)"); } catch { }
                File.Delete(config);
            }
        }

        /// <summary>The configuration as the server's settings file would give it, in the server's domain.</summary>
        private static void Configure()
        {
            var configuration = WMSConfiguration.Manager;
            configuration.Port = (int)AppDomain.CurrentDomain.GetData("port");
            configuration.PortSSL = 0;
            configuration.DbServerType = 9;
            configuration.Companies = new List<CompanyConfig> { new CompanyConfig { ServerName = ServerFixture.Server, DatabaseName = (string)AppDomain.CurrentDomain.GetData("company") } };
        }
    }
}
