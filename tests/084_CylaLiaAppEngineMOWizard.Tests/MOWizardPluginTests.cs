using System.Net.Http;
using CylaLia.AppEngine.Host.Tests;
using Xunit;

namespace CylaLia.AppEngine.MOWizard.Tests
{
    /// <summary>
    /// MOWizard loaded by the host from its plug-in folder (mowizard/api/…), on the SAP stand-in's company; the company's
    /// document series are the test's rows.
    /// </summary>
    public class MOWizardPluginTests : IClassFixture<PluginHostFixture>
    {
        private readonly PluginHostFixture host;

        public MOWizardPluginTests(PluginHostFixture host)
        {
            this.host = host;
            Assert.NotNull(host.Token);
        }

        [Fact]
        public void DefaultSeriesIsTheCompanysDefaultOrTheBranchsSeriesOfThePostingPeriod()
        {
            Assert.Contains("MOWizard", host.Host.PluginIds);
            // The ProcessForce settings of the company: company time zone off.
            host.Execute("CREATE TABLE \"@CT_PF_CONFIG\" (\"Code\" varchar(50) PRIMARY KEY, \"U_TimeZone\" char(1))");
            host.Execute("INSERT INTO \"@CT_PF_CONFIG\" VALUES ('1', 'N')");
            host.Execute("CREATE TABLE \"NNM1\" (\"ObjectCode\" varchar(20), \"Series\" integer, \"SeriesName\" varchar(8), \"NextNumber\" integer, " +
                         "\"Indicator\" varchar(10), \"BPLId\" integer, \"Locked\" char(1), PRIMARY KEY (\"ObjectCode\", \"Series\"))");
            host.Execute("CREATE TABLE \"ONNM\" (\"ObjectCode\" varchar(20) PRIMARY KEY, \"DfltSeries\" integer)");
            host.Execute("CREATE TABLE \"NNM2\" (\"ObjectCode\" varchar(20), \"Series\" integer, \"UserSign\" integer)");
            host.Execute("CREATE TABLE \"OFPR\" (\"Code\" varchar(20) PRIMARY KEY, \"Indicator\" varchar(10), \"F_RefDate\" timestamp, \"T_RefDate\" timestamp)");
            host.Execute("INSERT INTO \"OFPR\" VALUES ('P1', 'Y1', '2000-01-01', '2099-12-31'), ('P0', 'Y0', '1990-01-01', '1999-12-31')");
            host.Execute("INSERT INTO \"NNM1\" VALUES ('17', 10, 'Primary', 100, 'Default', 0, 'N'), ('17', 11, 'B1', 500, 'Y1', 1, 'N'), " +
                         "('17', 12, 'B1 old', 900, 'Y0', 1, 'N'), ('17', 13, 'B1 lock', 700, 'Y1', 1, 'Y')");
            host.Execute("INSERT INTO \"ONNM\" VALUES ('17', 10)");

            var company = host.Send(HttpMethod.Get, "mowizard/api/DocumentSeries/DefaultSeries/17/0");
            Assert.True(company.IsSuccessStatusCode, company.Content.ReadAsStringAsync().Result);
            Assert.Equal(10, (int)host.Json(company));
            Assert.Equal(11, (int)host.Json(host.Send(HttpMethod.Get, "mowizard/api/DocumentSeries/DefaultSeries/17/1")));
        }
    }
}
