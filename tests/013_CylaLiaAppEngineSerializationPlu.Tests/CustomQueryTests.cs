using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Xunit;

namespace CylaLia.AppEngine.SerializationPlugin.Tests
{
    /// <summary>
    /// The custom-SQL route from the host's start (POST on SQLCustom, its route the base controller's): the client's query
    /// run with its parameters, a page of it (LIMIT/OFFSET on HANA), the rows as objects of their columns.
    /// </summary>
    public partial class SerializationPluginTests
    {
        [Fact]
        public void CustomQueryIsRunWithItsParametersAndPage()
        {
            Assert.NotNull(host.Token);
            host.Execute("INSERT INTO \"@CT_SR_OSPU\" (\"Code\", \"DocEntry\", \"Name\") VALUES ('CQ1', 51, 'Custom pool'), ('CQ2', 52, 'Custom pool'), ('CQ3', 53, 'Custom pool')");
            var answer = host.Send(HttpMethod.Post, "serialization/api/SQLCustom", new
            {
                Query = "SELECT \"Code\", \"DocEntry\" FROM \"@CT_SR_OSPU\" WHERE \"Name\" = @Name ORDER BY \"Code\"",
                Limit = 1,
                Offset = 1,
                Parameters = new Dictionary<string, object> { { "Name", "Custom pool" } }
            });
            Assert.True(answer.IsSuccessStatusCode, answer.Content.ReadAsStringAsync().Result);
            var row = host.Json(answer).Single();
            Assert.Equal("CQ2", (string)row["Code"]);
            Assert.Equal("52", (string)row["DocEntry"]);
        }
    }
}
