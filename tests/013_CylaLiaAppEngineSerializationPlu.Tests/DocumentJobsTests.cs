using System.Net.Http;
using CylaLia.AppEngine.Host.Tests;
using Xunit;

namespace CylaLia.AppEngine.SerializationPlugin.Tests
{
    /// <summary>
    /// The serialization document's other jobs from the host's start: an open document finished (ready for accept), a
    /// serial and the storage units marked for update confirmed (refused on a document ready for accept), a serial's bin
    /// changed (only to a bin of its warehouse).
    /// </summary>
    public partial class SerializationPluginTests
    {
        [Fact]
        public void OpenDocumentIsFinished()
        {
            Assert.NotNull(host.Token); // the first sign-in installs 038's objects
            host.Execute("INSERT INTO \"@CT_SR_OSDO\" (\"Code\", \"DocEntry\", \"U_TransType\", \"U_Status\") VALUES ('FDOC', 910, '59', 'OP')");
            LicenceGate.BehindTheGate();

            var finished = host.Send(HttpMethod.Post, "serialization/api/SerializationDocument/FinishOpenDocument?docEntry=910", "");
            Assert.True(finished.IsSuccessStatusCode, finished.Content.ReadAsStringAsync().Result);
            Assert.Equal("RA", host.Scalar("SELECT \"U_Status\" FROM \"@CT_SR_OSDO\" WHERE \"Code\" = 'FDOC'"));
        }

        [Fact]
        public void ConfirmationSavesTheSerialAndMarkedStorageUnits()
        {
            Assert.NotNull(host.Token);
            host.Execute("INSERT INTO \"@CT_SR_OSDO\" (\"Code\", \"DocEntry\", \"U_TransType\", \"U_Status\") VALUES ('CDOC', 920, '59', 'OP'), ('RDOC', 921, '59', 'RA')");
            host.Execute("INSERT INTO \"@CT_SR_OSDS\" (\"Code\", \"DocEntry\", \"U_BaseEntry\", \"U_Direction\", \"U_ItemCode\", \"U_SN\", \"U_Accepted\") VALUES ('9210', 9210, 920, 'Out', 'C-ITEM', 'SN-C1', 'N')");
            host.Execute("INSERT INTO \"@CT_SR_ODSU\" (\"Code\", \"DocEntry\", \"U_BaseEntry\", \"U_Direction\", \"U_SSCC\") VALUES ('9211', 9211, 920, 'Out', 'SSCC-1'), ('9212', 9212, 920, 'Out', 'SSCC-2')");
            LicenceGate.BehindTheGate();

            var serial = new { Code = "9210", U_BaseEntry = 920, U_Direction = "Out", U_ItemCode = "C-ITEM", U_SN = "SN-C1", U_Accepted = "Y", U_SSCC = "SSCC-1" };
            var units = new[]
            {
                new { Code = "9211", U_BaseEntry = 920, U_Direction = "Out", U_SSCC = "SSCC-1", U_Confirm = "Y", DoUpdate = true },
                new { Code = "9212", U_BaseEntry = 920, U_Direction = "Out", U_SSCC = "SSCC-2", U_Confirm = "Y", DoUpdate = false }
            };
            var saved = host.Send(HttpMethod.Post, "serialization/api/SerializationDocument/SaveConfirmation", new { SerialNumberModel = serial, ListSUHierarchyModel = units });
            Assert.True(saved.IsSuccessStatusCode, saved.Content.ReadAsStringAsync().Result);
            Assert.Equal("Y", host.Scalar("SELECT \"U_Accepted\" FROM \"@CT_SR_OSDS\" WHERE \"Code\" = '9210'"));
            Assert.Equal("SSCC-1", host.Scalar("SELECT \"U_SSCC\" FROM \"@CT_SR_OSDS\" WHERE \"Code\" = '9210'"));
            Assert.Equal("Y", host.Scalar("SELECT \"U_Confirm\" FROM \"@CT_SR_ODSU\" WHERE \"Code\" = '9211'"));
            Assert.Null(host.Scalar("SELECT \"U_Confirm\" FROM \"@CT_SR_ODSU\" WHERE \"Code\" = '9212' AND \"U_Confirm\" = 'Y'"));

            // A document ready for accept is not changed.
            var refused = host.Send(HttpMethod.Post, "serialization/api/SerializationDocument/SaveConfirmation", new { SerialNumberModel = new { Code = "9210", U_BaseEntry = 921, U_Accepted = "N" }, ListSUHierarchyModel = units });
            Assert.False(refused.IsSuccessStatusCode);
            Assert.Equal("Y", host.Scalar("SELECT \"U_Accepted\" FROM \"@CT_SR_OSDS\" WHERE \"Code\" = '9210'"));
        }

        [Fact]
        public void SerialsBinIsChangedWithinItsWarehouse()
        {
            Assert.NotNull(host.Token);
            // The serial's item with its ProcessForce revision, template, warehouse and bins, which its update checks.
            host.Execute("CREATE TABLE IF NOT EXISTS \"OITM\" (\"ItemCode\" varchar(50))");
            host.Execute("ALTER TABLE \"OITM\" ADD COLUMN IF NOT EXISTS \"ItemCode\" varchar(50)");
            host.Execute("INSERT INTO \"OITM\" (\"ItemCode\") VALUES ('BIN-ITEM')");
            ProcessForceTables.Install(Company, "Documents.ItemDetails.ItemDetails");
            host.Execute("INSERT INTO \"@CT_PF_OIDT\" (\"Code\", \"Name\", \"DocEntry\", \"U_ItemCode\") VALUES ('BIN-ITEM', 'BIN-ITEM', 301, 'BIN-ITEM')");
            host.Execute("INSERT INTO \"@CT_PF_IDT1\" (\"Code\", \"LineId\", \"U_Code\") VALUES ('BIN-ITEM', 1, 'R1')");
            host.Execute("CREATE TABLE IF NOT EXISTS \"OWHS\" (\"WhsCode\" varchar(8) PRIMARY KEY)");
            host.Execute("CREATE TABLE IF NOT EXISTS \"OBIN\" (\"AbsEntry\" integer, \"BinCode\" varchar(228), \"WhsCode\" varchar(8))");
            host.Execute("INSERT INTO \"OWHS\" (\"WhsCode\") VALUES ('BW')");
            host.Execute("INSERT INTO \"OBIN\" VALUES (5001, 'BW-A1', 'BW'), (5002, 'BW-A2', 'BW'), (5003, 'XW-A1', 'XW')");
            host.Execute("INSERT INTO \"@CT_SR_OSTM\" (\"Code\", \"DocEntry\", \"Name\") VALUES ('BTPL', 301, 'Bins')");
            host.Execute("INSERT INTO \"@CT_SR_OSMD\" (\"Code\", \"DocEntry\", \"U_ItemCode\", \"U_Revision\", \"U_SN\", \"U_STempl\", \"U_WhsCode\", \"U_BinCode\") VALUES ('BS1', 301, 'BIN-ITEM', 'R1', 'SN-BIN', 'BTPL', 'BW', 'BW-A1')");
            LicenceGate.BehindTheGate();

            var changed = host.Send(HttpMethod.Post, "serialization/api/SerializationDocument/ChangeBinCode/BS1/BW-A2", "");
            Assert.True(changed.IsSuccessStatusCode, changed.Content.ReadAsStringAsync().Result);
            Assert.Equal("BW-A2", host.Scalar("SELECT \"U_BinCode\" FROM \"@CT_SR_OSMD\" WHERE \"Code\" = 'BS1'"));

            // A bin of another warehouse is not taken.
            var other = host.Send(HttpMethod.Post, "serialization/api/SerializationDocument/ChangeBinCode/BS1/XW-A1", "");
            Assert.False(other.IsSuccessStatusCode);
            Assert.Equal("BW-A2", host.Scalar("SELECT \"U_BinCode\" FROM \"@CT_SR_OSMD\" WHERE \"Code\" = 'BS1'"));
        }
    }
}
