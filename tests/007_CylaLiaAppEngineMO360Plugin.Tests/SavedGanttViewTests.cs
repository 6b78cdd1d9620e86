using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using CylaLia.AppEngine.Host.Tests;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CylaLia.AppEngine.MO360.Plugin.Tests
{
    /// <summary>
    /// MO360's saved Gantt views over HTTP from the host's start: the setup installs the UDO CT_GR_SavedView at the
    /// first sign-in, and the Web API and OData controllers add, read and change views and their resource lines.
    /// </summary>
    public class SavedGanttViewTests : IClassFixture<HostFixture>
    {
        private readonly HostFixture host;

        public SavedGanttViewTests(HostFixture host)
        {
            this.host = host;
        }

        [Fact]
        public void ViewIsAddedWithItsResourcesAndReadBack()
        {
            var added = Send(HttpMethod.Post, "mo360/api/SavedGanttView", new
            {
                Code = "V1", Name = "Cutting", U_ViewType = "Resource", U_RefreshInterval = 5, WithDefauls = false,
                Resources = new[] { new { U_RscCode = "SAW" }, new { U_RscCode = "LATHE" } }
            });
            Assert.Equal(HttpStatusCode.OK, added.StatusCode);

            // The bean counts the filled lines: two resources, so not all resources.
            Assert.Equal("N", host.Scalar("SELECT \"U_AllResources\" FROM \"@CT_GR_OSVW\" WHERE \"Code\" = @p0", "V1"));
            // Convert.ToInt64 accepts whichever integer type the column comes back as.
            Assert.Equal(2L, Convert.ToInt64(host.Scalar("SELECT \"U_NumberOfResources\" FROM \"@CT_GR_OSVW\" WHERE \"Code\" = @p0", "V1")));
            Assert.Equal(2L, Convert.ToInt64(host.Scalar("SELECT count(*) FROM \"@CT_GR_SVW1\" WHERE \"Code\" = @p0", "V1")));

            var read = JObject.Parse(host.Get("mo360/api/SavedGanttView/V1").Content.ReadAsStringAsync().Result);
            Assert.Equal("Cutting", (string)read["Name"]);
            // The lines come back in the order they were sent: SAW, then LATHE.
            Assert.Equal(new[] { "SAW", "LATHE" }, read["Resources"].Select(r => (string)r["U_RscCode"]));

            var lines = host.Get("mo360/odata/SavedGanttView('V1')/Resources");
            Assert.Equal(HttpStatusCode.OK, lines.StatusCode);
            // An OData collection wraps its rows in "value".
            Assert.Equal(2, ((JArray)JObject.Parse(lines.Content.ReadAsStringAsync().Result)["value"]).Count);
        }

        [Fact]
        public void ResourceLineIsAddedThroughODataAndTheViewRecounted()
        {
            Assert.Equal(HttpStatusCode.OK, Send(HttpMethod.Post, "mo360/api/SavedGanttView", new
            {
                Code = "V2", Name = "All", WithDefauls = false
            }).StatusCode);
            // With no resource lines sent, the view counts as all resources.
            Assert.Equal("Y", host.Scalar("SELECT \"U_AllResources\" FROM \"@CT_GR_OSVW\" WHERE \"Code\" = @p0", "V2"));

            var line = Send(HttpMethod.Post, "mo360/odata/SavedGanttView('V2')/Resources", new { U_RscCode = "PRESS" });
            Assert.Equal(HttpStatusCode.OK, line.StatusCode);
            Assert.Equal("PRESS", host.Scalar("SELECT \"U_RscCode\" FROM \"@CT_GR_SVW1\" WHERE \"Code\" = @p0", "V2"));
            // A line added through OData recounts the view, so it is no longer all resources.
            Assert.Equal("N", host.Scalar("SELECT \"U_AllResources\" FROM \"@CT_GR_OSVW\" WHERE \"Code\" = @p0", "V2"));
        }

        [Fact]
        public void NegativeRefreshIntervalIsRefusedAndNothingStored()
        {
            var answer = Send(HttpMethod.Post, "mo360/api/SavedGanttView", new { Code = "BAD", Name = "Bad", U_RefreshInterval = -1, WithDefauls = false });
            Assert.False(answer.IsSuccessStatusCode);
            // The refused request leaves no header row behind.
            Assert.Equal(0L, Convert.ToInt64(host.Scalar("SELECT count(*) FROM \"@CT_GR_OSVW\" WHERE \"Code\" = @p0", "BAD")));
        }

        [Fact]
        public void MissingViewAnswersNotFound()
        {
            Assert.Equal(HttpStatusCode.NotFound, host.Get("mo360/api/SavedGanttView/NONE").StatusCode);
        }

        [Fact]
        public void EmployeeAvatarIsReadFromTheSapBitmapsFolder()
        {
            // The folder the code names, C:\Program Files (x86)\sap\SAP Business One\Bitmaps, as Mono maps it: under the
            // working directory (here the test's folder), with "C:" a folder.
            var cwd = Environment.CurrentDirectory;
            // The working directory is process-wide and resolves the relative Bitmaps path, so it
            // is restored in the finally block for the other tests.
            Environment.CurrentDirectory = host.Folder;
            try
            {
                var bitmaps = System.IO.Path.Combine(host.Folder, "C:", "Program Files (x86)", "sap", "SAP Business One", "Bitmaps");
                System.IO.Directory.CreateDirectory(bitmaps);
                System.IO.File.WriteAllBytes(System.IO.Path.Combine(bitmaps, "emp1.jpg"), new byte[] { 0xFF, 0xD8, 0xFF });
                // This file lies one folder above Bitmaps and is the target of the "..\" name
                // below.
                System.IO.File.WriteAllBytes(System.IO.Path.Combine(host.Folder, "C:", "Program Files (x86)", "sap", "SAP Business One", "outside.jpg"), new byte[] { 1 });

                // signedIn: false: the avatar answers without a token.
                var picture = host.Get("mo360/api/EmployeeAvatar/GetEmployeeAvatar/emp1.jpg", signedIn: false);
                Assert.Equal(HttpStatusCode.OK, picture.StatusCode);
                // The reply carries "image/jpg" and the file's bytes unchanged.
                Assert.Equal("image/jpg", picture.Content.Headers.ContentType.MediaType);
                Assert.Equal(new byte[] { 0xFF, 0xD8, 0xFF }, picture.Content.ReadAsByteArrayAsync().Result);
                // A name that leads out of the folder answers 404.
                Assert.Equal(HttpStatusCode.NotFound, host.Get("mo360/api/EmployeeAvatar/GetEmployeeAvatar/..%5Coutside.jpg", signedIn: false).StatusCode);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
        }

        /// <summary>
        /// Sends a JSON body with the fixture's bearer token and blocks on the reply.
        /// </summary>
        private HttpResponseMessage Send(HttpMethod method, string path, object body)
        {
            var request = new HttpRequestMessage(method, path)
            {
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            };
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", host.Token);
            return host.Http.SendAsync(request).Result;
        }
    }
}
