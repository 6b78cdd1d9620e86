using System.Linq;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using CylaLia.AppEngine.Host.Tests;
using Xunit;

namespace CylaLia.AppEngine.SerializationPlugin.Tests
{
    /// <summary>
    /// The clusterization tree of a clusterization document from the host's start: its Out storage units nested by their
    /// parent SSCC with their serials, and the fragment of one item and revision.
    /// </summary>
    public partial class SerializationPluginTests
    {
        [Fact]
        public void ClusterizationTreeNestsStorageUnitsAndSerials()
        {
            Assert.NotNull(host.Token);
            // The clusterization document of document 930 (its copied Out storage units and serials).
            host.Execute("INSERT INTO \"@CT_SR_OCAD\" (\"Code\", \"DocEntry\", \"U_TransType\", \"U_Status\", \"U_CABaseDocEntry\") VALUES ('CAD1', 950, '59', 'CR', 930)");
            host.Execute("INSERT INTO \"@CT_SR_OCAU\" (\"Code\", \"DocEntry\", \"U_BaseEntry\", \"U_CABaseDocEntry\", \"U_Direction\", \"U_SSCC\", \"U_ParentSSCC\") VALUES " +
                         "('9501', 9501, 930, 930, 'Out', 'SSCC-P', ''), ('9502', 9502, 930, 930, 'Out', 'SSCC-C', 'SSCC-P'), ('9503', 9503, 930, 930, 'Out', 'SSCC-X', '')");
            host.Execute("INSERT INTO \"@CT_SR_OCAS\" (\"Code\", \"DocEntry\", \"U_BaseEntry\", \"U_CABaseDocEntry\", \"U_Direction\", \"U_ItemCode\", \"U_Revision\", \"U_SN\", \"U_SSCC\") VALUES " +
                         "('9511', 9511, 930, 930, 'Out', 'T-ITEM', 'R1', 'SN-T1', 'SSCC-C'), ('9512', 9512, 930, 930, 'Out', 'T-ITEM', 'R1', 'SN-T2', ''), ('9513', 9513, 930, 930, 'Out', 'O-ITEM', 'R1', 'SN-O1', 'SSCC-X')");
            LicenceGate.BehindTheGate();

            var tree = host.Send(HttpMethod.Get, "serialization/api/ClusterizationTreeCrud/Out/CAD1");
            Assert.True(tree.IsSuccessStatusCode, tree.Content.ReadAsStringAsync().Result);
            var root = host.Json(tree);
            Assert.Equal(930, (int)root["U_CABaseDocEntry"]);
            Assert.Equal(new[] { "SSCC-P", "SSCC-X" }, root["StorageUnits"].Select(s => (string)s["U_SSCC"]).OrderBy(s => s).ToArray());
            var parent = root["StorageUnits"].Single(s => (string)s["U_SSCC"] == "SSCC-P");
            Assert.Equal("SN-T1", (string)parent["StorageUnits"].Single()["SerialNumbers"].Single()["U_SN"]);
            Assert.Equal("SN-T2", (string)root["SerialNumbers"].Single()["U_SN"]);

            // The fragment of T-ITEM R1 leaves out the unit holding another item's serial; the In tree is empty.
            var fragment = host.Json(host.Send(HttpMethod.Get, "serialization/api/ClusterizationTreeCrud/Out/TreeFragment/CAD1/T-ITEM/R1"));
            Assert.Equal(new[] { "SSCC-P" }, fragment["StorageUnits"].Select(s => (string)s["U_SSCC"]).ToArray());
            Assert.Empty(host.Json(host.Send(HttpMethod.Get, "serialization/api/ClusterizationTreeCrud/In/CAD1"))["StorageUnits"]);
        }

        [Fact]
        public void ClusterizationTreeSaveMovesAStoredStorageUnit()
        {
            Assert.NotNull(host.Token);
            // Document 940 and its clusterization document with two stored Out units side by side.
            host.Execute("INSERT INTO \"@CT_SR_OSDO\" (\"Code\", \"Name\", \"DocEntry\", \"U_TransType\", \"U_Status\") VALUES ('SDO940', 'SDO940', 940, '59', 'CR')");
            host.Execute("INSERT INTO \"@CT_SR_OCAD\" (\"Code\", \"DocEntry\", \"U_TransType\", \"U_Status\", \"U_CABaseDocEntry\") VALUES ('CAD2', 940, '59', 'CR', 940)");
            host.Execute("INSERT INTO \"@CT_SR_OCAU\" (\"Code\", \"DocEntry\", \"U_BaseEntry\", \"U_CABaseDocEntry\", \"U_Direction\", \"U_SSCC\", \"U_ParentSSCC\") VALUES " +
                         "('9401', 9401, 940, 940, 'Out', 'SSCC-M1', ''), ('9402', 9402, 940, 940, 'Out', 'SSCC-M2', '')");
            LicenceGate.BehindTheGate();

            // The second unit is put into the first and the tree saved.
            var root = host.Json(host.Send(HttpMethod.Get, "serialization/api/ClusterizationTreeCrud/Out/CAD2"));
            var moved = root["StorageUnits"].Single(s => (string)s["U_SSCC"] == "SSCC-M2");
            moved.Remove();
            ((JArray)root["StorageUnits"].Single(s => (string)s["U_SSCC"] == "SSCC-M1")["StorageUnits"]).Add(moved);
            var saved = host.Send(HttpMethod.Put, "serialization/api/ClusterizationTreeCrud/Out/CAD2", root);
            Assert.True(saved.IsSuccessStatusCode, saved.Content.ReadAsStringAsync().Result);

            // The stored unit itself moves; no second unit with its SSCC is added.
            Assert.Equal(1L, System.Convert.ToInt64(host.Scalar("SELECT COUNT(*) FROM \"@CT_SR_OCAU\" WHERE \"U_SSCC\" = 'SSCC-M2'")));
            Assert.Equal("SSCC-M1", host.Scalar("SELECT \"U_ParentSSCC\" FROM \"@CT_SR_OCAU\" WHERE \"Code\" = '9402'"));
        }
    }
}
