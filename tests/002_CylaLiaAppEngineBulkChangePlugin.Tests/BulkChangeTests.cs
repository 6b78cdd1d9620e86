using System;
using System.IO;
using System.Net;
using CylaLia.AppEngine.Host.Tests;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CylaLia.AppEngine.BulkChangePlugin.Tests
{
    /// <summary>
    /// BulkChange from the host's start on a company with ProcessForce's bill of materials: its setup at the first
    /// sign-in and its GET Test over HTTP.
    /// </summary>
    public class BulkChangeTests : IClassFixture<HostFixture>
    {
        private static string installed;
        private readonly HostFixture host;

        public BulkChangeTests(HostFixture host)
        {
            this.host = host;
            // ProcessForce's objects are in the company before its first sign-in (which runs the plug-in's setup).
            lock (typeof(BulkChangeTests))
                if (installed != host.CompanyDB)
                {
                    ProcessForceObjects.Install(HostFixture.Server, host.CompanyDB, HostFixture.UserName, HostFixture.Password);
                    installed = host.CompanyDB;
                }
        }

        [Fact]
        public void SetupAddsTheUpdateStatusFieldsToTheBillsOfMaterials()
        {
            Assert.NotNull(host.Token);
            Assert.Equal("N", host.Scalar("SELECT \"Dflt\" FROM \"CUFD\" WHERE \"TableID\" = '@CT_PF_OBOM' AND \"AliasID\" = 'MORUpdateStatus'"));
            Assert.Equal(2L, Convert.ToInt64(host.Scalar("SELECT count(*) FROM information_schema.columns WHERE table_name = '@CT_PF_OBOM' AND column_name IN ('U_MORUpdateStatus', 'U_MORUpdateLastStatusMsg')")));
        }

        [Fact]
        public void TestAnswersTheSettingAndRefusesWhileItIsNotSet()
        {
            var unset = host.Get("bulkchange/api/Test/Test");
            Assert.Equal(HttpStatusCode.BadRequest, unset.StatusCode);

            File.WriteAllText(Path.Combine(host.Folder, "data", "BulkChange.json"),
                new JObject { ["BulkChange"] = new JObject { ["AllUpdateInOneTransaction"] = true } }.ToString());
            var set = host.Get("bulkchange/api/Test/Test");
            Assert.Equal(HttpStatusCode.OK, set.StatusCode);
            Assert.True((bool)JToken.Parse(set.Content.ReadAsStringAsync().Result));
        }
    }
}
