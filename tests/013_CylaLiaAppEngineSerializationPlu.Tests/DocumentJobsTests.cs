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

            // The document is named by the docEntry query parameter, so the body is empty.
            var finished = host.Send(HttpMethod.Post, "serialization/api/SerializationDocument/FinishOpenDocument?docEntry=910", "");
            Assert.True(finished.IsSuccessStatusCode, finished.Content.ReadAsStringAsync().Result);
            // Finishing moves the status from "OP" (open) to "RA" (ready for accept).
            Assert.Equal("RA", host.Scalar("SELECT \"U_Status\" FROM \"@CT_SR_OSDO\" WHERE \"Code\" = 'FDOC'"));
        }

        [Fact]
        public void ConfirmationSavesTheSerialAndMarkedStorageUnits()
        {
            Assert.NotNull(host.Token);
            // CDOC is open, RDOC is ready for accept. The refused save below aims at RDOC's entry
            // 921.
            host.Execute("INSERT INTO \"@CT_SR_OSDO\" (\"Code\", \"DocEntry\", \"U_TransType\", \"U_Status\") VALUES ('CDOC', 920, '59', 'OP'), ('RDOC', 921, '59', 'RA')");
            host.Execute("INSERT INTO \"@CT_SR_OSDS\" (\"Code\", \"DocEntry\", \"U_BaseEntry\", \"U_Direction\", \"U_ItemCode\", \"U_SN\", \"U_Accepted\") VALUES ('9210', 9210, 920, 'Out', 'C-ITEM', 'SN-C1', 'N')");
            host.Execute("INSERT INTO \"@CT_SR_ODSU\" (\"Code\", \"DocEntry\", \"U_BaseEntry\", \"U_Direction\", \"U_SSCC\") VALUES ('9211', 9211, 920, 'Out', 'SSCC-1'), ('9212', 9212, 920, 'Out', 'SSCC-2')");
            LicenceGate.BehindTheGate();

            // The serial's U_SSCC is written into its @CT_SR_OSDS row along with U_Accepted.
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
            // Unit 9212 was sent with DoUpdate = false, so no row with U_Confirm 'Y' exists for
            // it.
            Assert.Null(host.Scalar("SELECT \"U_Confirm\" FROM \"@CT_SR_ODSU\" WHERE \"Code\" = '9212' AND \"U_Confirm\" = 'Y'"));

            // A document ready for accept is not changed.
            var refused = host.Send(HttpMethod.Post, "serialization/api/SerializationDocument/SaveConfirmation", new { SerialNumberModel = new { Code = "9210", U_BaseEntry = 921, U_Accepted = "N" }, ListSUHierarchyModel = units });
            Assert.False(refused.IsSuccessStatusCode);
            // The refusal leaves the earlier accepted value in place.
            Assert.Equal("Y", host.Scalar("SELECT \"U_Accepted\" FROM \"@CT_SR_OSDS\" WHERE \"Code\" = '9210'"));
        }

        /// <summary>
        /// A serial {prefix}S1 of item {prefix}-ITEM (revision R1, its ProcessForce item details) and template
        /// {prefix}-TPL in warehouse {prefix}, bin {prefix}-A1 of the bins {prefix}-A1 and {prefix}-A2 (AbsEntry
        /// entry*10+1, +2), storage unit SU-{prefix}: what a serial's update checks.
        /// </summary>
        private void SerialInBin(string prefix, int entry)
        {
            Assert.NotNull(host.Token);
            // OITM may already exist with other columns from another test on the same database.
            // The ADD COLUMN IF NOT EXISTS makes sure ItemCode is there either way.
            host.Execute("CREATE TABLE IF NOT EXISTS \"OITM\" (\"ItemCode\" varchar(50))");
            host.Execute("ALTER TABLE \"OITM\" ADD COLUMN IF NOT EXISTS \"ItemCode\" varchar(50)");
            // A plain insert: each prefix may be used once per database.
            host.Execute("INSERT INTO \"OITM\" (\"ItemCode\") VALUES (@p0)", prefix + "-ITEM");
            ProcessForceTables.Install(Company, "Documents.ItemDetails.ItemDetails");
            // @p0 fills Code, Name and U_ItemCode alike.
            host.Execute("INSERT INTO \"@CT_PF_OIDT\" (\"Code\", \"Name\", \"DocEntry\", \"U_ItemCode\") VALUES (@p0, @p0, @p1, @p0)", prefix + "-ITEM", entry);
            host.Execute("INSERT INTO \"@CT_PF_IDT1\" (\"Code\", \"LineId\", \"U_Code\") VALUES (@p0, 1, 'R1')", prefix + "-ITEM");
            host.Execute("CREATE TABLE IF NOT EXISTS \"OWHS\" (\"WhsCode\" varchar(8) PRIMARY KEY)");
            host.Execute("CREATE TABLE IF NOT EXISTS \"OBIN\" (\"AbsEntry\" integer, \"BinCode\" varchar(228), \"WhsCode\" varchar(8))");
            host.Execute("INSERT INTO \"OWHS\" (\"WhsCode\") VALUES (@p0)", prefix);
            // For entry 301 the bins get AbsEntry 3011 and 3012.
            host.Execute("INSERT INTO \"OBIN\" VALUES (@p1 * 10 + 1, @p0 || '-A1', @p0), (@p1 * 10 + 2, @p0 || '-A2', @p0)", prefix, entry);
            host.Execute("INSERT INTO \"@CT_SR_OSTM\" (\"Code\", \"DocEntry\", \"Name\") VALUES (@p0 || '-TPL', @p1, 'Bins')", prefix, entry);
            host.Execute("INSERT INTO \"@CT_SR_OSMD\" (\"Code\", \"DocEntry\", \"U_ItemCode\", \"U_Revision\", \"U_SN\", \"U_STempl\", \"U_WhsCode\", \"U_BinCode\", \"U_SUCode\") " +
                         "VALUES (@p0 || 'S1', @p1, @p0 || '-ITEM', 'R1', 'SN-' || @p0, @p0 || '-TPL', @p0, @p0 || '-A1', 'SU-' || @p0)", prefix, entry);
        }

        [Fact]
        public void SerialsBinIsChangedWithinItsWarehouse()
        {
            SerialInBin("BW", 301);
            // AbsEntry 3019 stays clear of BW's 3011 and 3012. The bin belongs to warehouse XW.
            host.Execute("INSERT INTO \"OBIN\" VALUES (3019, 'XW-A1', 'XW')");
            LicenceGate.BehindTheGate();

            // BWS1 is the serial's code, prefix + "S1". BW-A2 is the other bin of its warehouse.
            var changed = host.Send(HttpMethod.Post, "serialization/api/SerializationDocument/ChangeBinCode/BWS1/BW-A2", "");
            Assert.True(changed.IsSuccessStatusCode, changed.Content.ReadAsStringAsync().Result);
            Assert.Equal("BW-A2", host.Scalar("SELECT \"U_BinCode\" FROM \"@CT_SR_OSMD\" WHERE \"Code\" = 'BWS1'"));

            // A bin of another warehouse is not taken.
            var other = host.Send(HttpMethod.Post, "serialization/api/SerializationDocument/ChangeBinCode/BWS1/XW-A1", "");
            Assert.False(other.IsSuccessStatusCode);
            // The refused change leaves the bin set by the first call.
            Assert.Equal("BW-A2", host.Scalar("SELECT \"U_BinCode\" FROM \"@CT_SR_OSMD\" WHERE \"Code\" = 'BWS1'"));
        }
    }
}
