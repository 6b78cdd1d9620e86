using System.Linq;
using System.Net.Http;
using System.Collections.Generic;
using CylaLia.AppEngine.Host.Tests;
using Xunit;

namespace CylaLia.AppEngine.SerializationPlugin.Tests
{
    /// <summary>
    /// The serial number search from the host's start: serial master data found by item and storage-unit option, and by
    /// a scanned serial number (GS1 "21").
    /// </summary>
    public partial class SerializationPluginTests
    {
        [Fact]
        public void SerialsAreSearchedByItemOptionAndScannedNumber()
        {
            Assert.NotNull(host.Token); // the first sign-in installs 038's objects
            host.Execute("INSERT INTO \"@CT_SR_OSMD\" (\"Code\", \"DocEntry\", \"U_ItemCode\", \"U_Revision\", \"U_SN\", \"U_SUCode\", \"U_WhsCode\") VALUES ('S1', 101, 'SEARCH-ITEM', 'R1', 'SN-A', '', '01'), ('S2', 102, 'SEARCH-ITEM', 'R1', 'SN-B', 'SU-1', '01')");
            LicenceGate.BehindTheGate();

            var withoutSU = host.Send(HttpMethod.Put, "serialization/api/SerialNumberSearcher/SearchCodes/SEARCH-ITEM/2", new Dictionary<string, string>());
            Assert.True(withoutSU.IsSuccessStatusCode, withoutSU.Content.ReadAsStringAsync().Result);
            Assert.Equal(new[] { "S1" }, host.Json(withoutSU).Select(c => (string)c).ToArray());

            var scanned = host.Send(HttpMethod.Put, "serialization/api/SerialNumberSearcher/SearchSerials/SEARCH-ITEM/R1/0", new Dictionary<string, string> { { "21", "SN-B" } });
            Assert.True(scanned.IsSuccessStatusCode, scanned.Content.ReadAsStringAsync().Result);
            var serial = host.Json(scanned).Single();
            Assert.Equal("S2", (string)serial["Code"]);
            Assert.Equal("SU-1", (string)serial["U_SUCode"]);
        }
    }
}
