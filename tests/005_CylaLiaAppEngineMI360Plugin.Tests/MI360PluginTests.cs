using System.Net;
using System.Net.Http;
using Xunit;
using CylaLia.AppEngine.Host.Tests;

namespace CylaLia.AppEngine.MI360.Plugin.Tests
{
    /// <summary>
    /// MI360 loaded by the host from its plug-in folder (mi360/api/…, mi360/odata/…), on the SAP stand-in's company.
    /// </summary>
    public class MI360PluginTests : IClassFixture<PluginHostFixture>
    {
        private readonly PluginHostFixture host;

        public MI360PluginTests(PluginHostFixture host)
        {
            this.host = host;
        }

        [Fact]
        public void StarredItemIsAddedUpdatedAndPatchedReadAndDeleted()
        {
            // The Code is assigned by the server, so it is read back from the reply and used in
            // every later request.
            var added = host.Send(HttpMethod.Post, "mi360/api/Starred",
                new { U_Name = "Pump", U_Description = "check", U_MainOrderCode = 7, U_TaskCode = 0, U_CheckpointCode = 0, U_Type = "MainOrder", U_User = "manager" });
            Assert.True(added.IsSuccessStatusCode, added.Content.ReadAsStringAsync().Result);
            var code = (string)host.Json(added)["Code"];
            Assert.Equal("Pump", host.Scalar("SELECT \"U_Name\" FROM \"@CT_MI_OMOS\" WHERE \"Code\" = @p0", code));
            // The type is sent as "MainOrder" but stored as its one-letter code "M".
            Assert.Equal("M", host.Scalar("SELECT \"U_Type\" FROM \"@CT_MI_OMOS\" WHERE \"Code\" = @p0", code));

            var read = host.Send(HttpMethod.Get, "mi360/odata/Starred('" + code + "')");
            Assert.Equal(HttpStatusCode.OK, read.StatusCode);
            Assert.Equal(7, (int)host.Json(read)["U_MainOrderCode"]);

            var put = host.Send(HttpMethod.Put, "mi360/api/Starred/" + code,
                new { Code = code, U_Name = "Pump 2", U_Description = "check", U_MainOrderCode = 7, U_TaskCode = 0, U_CheckpointCode = 0, U_Type = "MainOrder", U_User = "manager" });
            Assert.True(put.IsSuccessStatusCode, put.Content.ReadAsStringAsync().Result);
            Assert.Equal("Pump 2", host.Scalar("SELECT \"U_Name\" FROM \"@CT_MI_OMOS\" WHERE \"Code\" = @p0", code));
            // a PATCH as POST with X-HTTP-Method-Override (Mono's self-host transport refuses the PATCH verb)
            var patch = host.Send(HttpMethod.Post, "mi360/odata/Starred('" + code + "')", new { U_Description = "done" }, "PATCH");
            Assert.True(patch.IsSuccessStatusCode, patch.Content.ReadAsStringAsync().Result);
            Assert.Equal("done", host.Scalar("SELECT \"U_Description\" FROM \"@CT_MI_OMOS\" WHERE \"Code\" = @p0", code));

            Assert.True(host.Send(HttpMethod.Delete, "mi360/odata/Starred('" + code + "')").IsSuccessStatusCode);
            // count(*) comes back as a 64-bit integer, hence the comparison with 0L.
            Assert.Equal(0L, (long)host.Scalar("SELECT count(*) FROM \"@CT_MI_OMOS\" WHERE \"Code\" = @p0", code));
        }

        [Fact]
        public void TodoIsAddedReadAndDeletedAndAMissingOneIsNotFound()
        {
            var added = host.Send(HttpMethod.Post, "mi360/odata/Todo", new { Id = "T1" });
            Assert.True(added.IsSuccessStatusCode, added.Content.ReadAsStringAsync().Result);
            Assert.Equal("T1", (string)host.Json(host.Send(HttpMethod.Get, "mi360/odata/Todo('T1')"))["Id"]);
            Assert.Contains("T1", host.Send(HttpMethod.Get, "mi360/odata/Todo").Content.ReadAsStringAsync().Result);

            Assert.True(host.Send(HttpMethod.Delete, "mi360/odata/Todo('T1')").IsSuccessStatusCode);
            // After the delete, a read of the same key answers 404 rather than an empty body.
            Assert.Equal(HttpStatusCode.NotFound, host.Send(HttpMethod.Get, "mi360/odata/Todo('T1')").StatusCode);
        }
    }
}
