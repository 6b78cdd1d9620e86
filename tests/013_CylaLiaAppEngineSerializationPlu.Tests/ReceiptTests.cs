using System.Net.Http;
using CylaLia.AppEngine.Host.Tests;
using Xunit;

namespace CylaLia.AppEngine.SerializationPlugin.Tests
{
    /// <summary>
    /// The goods receipt's serial numbers from the host's start: the accepted Out serials of a serialization document
    /// received into a warehouse and bin under a goods receipt already posted (serial master data made, the receipt logged).
    /// </summary>
    public partial class SerializationPluginTests
    {
        [Fact]
        public void SerialsOfADocumentAreReceived()
        {
            SerialInBin("GR", 501);
            host.Execute("INSERT INTO \"@CT_SR_OSDO\" (\"Code\", \"Name\", \"DocEntry\", \"U_TransType\", \"U_Status\") VALUES ('GDOC', 'GDOC', 980, '59', 'AC')");
            host.Execute("INSERT INTO \"@CT_SR_OSDS\" (\"Code\", \"DocEntry\", \"U_BaseEntry\", \"U_BaseDocEntry\", \"U_Direction\", \"U_ItemCode\", \"U_Revision\", \"U_SN\", \"U_STempl\", \"U_Accepted\") VALUES " +
                         "('9801', 9801, 980, 0, 'Out', 'GR-ITEM', 'R1', 'SN-GR2', 'GR-TPL', 'Y'), ('9802', 9802, 980, 0, 'Out', 'GR-ITEM', 'R1', 'SN-GR3', 'GR-TPL', 'N')");
            LicenceGate.BehindTheGate();

            var received = host.Send(HttpMethod.Post, "serialization/api/SerializationReceipt/ReceiptSerialNumber?docEntryGRPO=55&docEntry=980&baseDocumentType=20&cardCode=V1&whsCode=GR&series=0&binCode=GR-A2&user=1", "");
            Assert.True(received.IsSuccessStatusCode, received.Content.ReadAsStringAsync().Result);
            var code = host.Scalar("SELECT \"Code\" FROM \"@CT_SR_OSMD\" WHERE \"U_SN\" = 'SN-GR2' AND \"U_WhsCode\" = 'GR' AND \"U_BinCode\" = 'GR-A2' AND \"U_LStatus\" = 5");
            Assert.NotNull(code);
            Assert.Null(host.Scalar("SELECT \"Code\" FROM \"@CT_SR_OSMD\" WHERE \"U_SN\" = 'SN-GR3'"));
            Assert.Equal("20", host.Scalar("SELECT \"U_TransType\" FROM \"@CT_SR_OSTR\" WHERE \"U_ParentCode\" = @p0 AND \"U_TransEntry\" = 55", code));
        }

        /// <summary>
        /// A serial whose base order is no longer open (its line goes under base entry 0) is received like the others.
        /// </summary>
        [Fact]
        public void SerialOfAnOrderNoLongerOpenIsReceived()
        {
            SerialInBin("OB", 504);
            host.Execute("INSERT INTO \"@CT_SR_OSDO\" (\"Code\", \"Name\", \"DocEntry\", \"U_TransType\", \"U_Status\") VALUES ('ODOC', 'ODOC', 984, '59', 'AC')");
            host.Execute("INSERT INTO \"@CT_SR_OSDS\" (\"Code\", \"DocEntry\", \"U_BaseEntry\", \"U_BaseDocEntry\", \"U_Direction\", \"U_ItemCode\", \"U_Revision\", \"U_SN\", \"U_STempl\", \"U_Accepted\") VALUES " +
                         "('9841', 9841, 984, 77, 'Out', 'OB-ITEM', 'R1', 'SN-OB2', 'OB-TPL', 'Y')");
            LicenceGate.BehindTheGate();

            var received = host.Send(HttpMethod.Post, "serialization/api/SerializationReceipt/ReceiptSerialNumber?docEntryGRPO=56&docEntry=984&baseDocumentType=20&cardCode=V1&whsCode=OB&series=0&binCode=OB-A2&user=1", "");
            Assert.True(received.IsSuccessStatusCode, received.Content.ReadAsStringAsync().Result);
            var code = host.Scalar("SELECT \"Code\" FROM \"@CT_SR_OSMD\" WHERE \"U_SN\" = 'SN-OB2' AND \"U_BinCode\" = 'OB-A2'");
            Assert.NotNull(code);
            Assert.Equal(0, System.Convert.ToInt32(host.Scalar("SELECT \"U_TransLineNum\" FROM \"@CT_SR_OSTR\" WHERE \"U_ParentCode\" = @p0 AND \"U_TransEntry\" = 56", code)));
        }

        /// <summary>A document already closed (CL, as a receipt leaves it) is not received again.</summary>
        [Fact]
        public void ClosedDocumentIsNotReceivedAgain()
        {
            ReceiptInBin("KR", 505);
            host.Execute("INSERT INTO \"@CT_SR_OSDO\" (\"Code\", \"Name\", \"DocEntry\", \"U_TransType\", \"U_Status\") VALUES ('KDOC', 'KDOC', 985, '59', 'CL')");
            host.Execute("INSERT INTO \"@CT_SR_OSDB\" (\"Code\", \"DocEntry\", \"U_BaseEntry\", \"U_ItemCode\", \"U_DistNumber\", \"U_Revision\", \"U_ExpiryDate\", \"U_Status\") VALUES ('9851', 9851, 985, 'KR-ITEM', 'B-KR1', 'R1', '2027-06-30', '0')");
            host.Execute("INSERT INTO \"@CT_SR_OSDS\" (\"Code\", \"DocEntry\", \"U_BaseEntry\", \"U_BaseDocEntry\", \"U_Direction\", \"U_ItemCode\", \"U_Revision\", \"U_SN\", \"U_STempl\", \"U_DistNumber\", \"U_Accepted\") VALUES " +
                         "('9851', 9851, 985, 0, 'Out', 'KR-ITEM', 'R1', 'SN-KR2', 'KR-TPL', 'B-KR1', 'Y')");
            LicenceGate.BehindTheGate();

            var saved = host.Send(HttpMethod.Post, "serialization/api/SerializationReceipt/SaveReceiptDocument?docEntry=985&baseDocumentType=59&cardCode=&whsCode=KR&series=0&binCode=KR-A2&user=1", "");
            Assert.False(saved.IsSuccessStatusCode);
            Assert.Null(host.Scalar("SELECT \"Code\" FROM \"@CT_SR_OSMD\" WHERE \"U_SN\" = 'SN-KR2'"));
            Assert.Null(host.Scalar("SELECT B.\"AbsEntry\" FROM \"OBTN\" B WHERE B.\"DistNumber\" = 'B-KR1'"));
        }

        /// <summary>
        /// The whole receipt of a document from the host's start: the SAP goods receipt with the batch and its bin
        /// allocation, the batch's additional details, the serials received and the document closed.
        /// </summary>
        [Fact]
        public void DocumentIsReceivedWhole()
        {
            ReceiptInBin("WR", 502);
            host.Execute("INSERT INTO \"@CT_SR_OSDO\" (\"Code\", \"Name\", \"DocEntry\", \"U_TransType\", \"U_Status\") VALUES ('WDOC', 'WDOC', 981, '59', 'AC')");
            host.Execute("INSERT INTO \"@CT_SR_OSDB\" (\"Code\", \"DocEntry\", \"U_BaseEntry\", \"U_ItemCode\", \"U_DistNumber\", \"U_Revision\", \"U_ExpiryDate\", \"U_Status\") VALUES ('9811', 9811, 981, 'WR-ITEM', 'B-WR1', 'R1', '2027-06-30', '0')");
            host.Execute("INSERT INTO \"@CT_SR_OSDS\" (\"Code\", \"DocEntry\", \"U_BaseEntry\", \"U_BaseDocEntry\", \"U_Direction\", \"U_ItemCode\", \"U_Revision\", \"U_SN\", \"U_STempl\", \"U_DistNumber\", \"U_Accepted\") VALUES " +
                         "('9811', 9811, 981, 0, 'Out', 'WR-ITEM', 'R1', 'SN-WR2', 'WR-TPL', 'B-WR1', 'Y'), ('9812', 9812, 981, 0, 'Out', 'WR-ITEM', 'R1', 'SN-WR3', 'WR-TPL', 'B-WR1', 'Y')");
            LicenceGate.BehindTheGate();

            var saved = host.Send(HttpMethod.Post, "serialization/api/SerializationReceipt/SaveReceiptDocument?docEntry=981&baseDocumentType=59&cardCode=&whsCode=WR&series=0&binCode=WR-A2&user=1", "");
            Assert.True(saved.IsSuccessStatusCode, saved.Content.ReadAsStringAsync().Result);
            // the goods receipt (type 59) with its batch of the two serials in the bin, the batch's details restored
            var receipt = host.Scalar("SELECT L.\"DocEntry\" FROM \"OITL\" L JOIN \"ITL1\" D ON D.\"LogEntry\" = L.\"LogEntry\" JOIN \"OBTN\" B ON B.\"AbsEntry\" = D.\"MdAbsEntry\" " +
                                      "JOIN \"OBTL\" T ON T.\"ITLEntry\" = L.\"LogEntry\" AND T.\"SnBMDAbs\" = B.\"AbsEntry\" WHERE L.\"DocType\" = 59 AND B.\"DistNumber\" = 'B-WR1' AND D.\"Quantity\" = 2 AND T.\"BinAbs\" = 5022 AND T.\"Quantity\" = 2");
            Assert.NotNull(receipt);
            Assert.Equal("R1", host.Scalar("SELECT \"U_Revision\" FROM \"IGN1\" WHERE \"DocEntry\" = @p0 AND \"ItemCode\" = 'WR-ITEM'", receipt));
            Assert.Equal("59", host.Scalar("SELECT \"U_BaseType\" FROM \"@CT_PF_OABT\" WHERE \"U_DistNumber\" = 'B-WR1' AND \"U_BaseEntry\" = @p0", receipt));
            // the serials received, the document closed
            Assert.Equal(2L, System.Convert.ToInt64(host.Scalar("SELECT COUNT(*) FROM \"@CT_SR_OSMD\" WHERE \"U_SN\" IN ('SN-WR2', 'SN-WR3') AND \"U_BinCode\" = 'WR-A2' AND \"U_LStatus\" = 5")));
            Assert.Equal("CL", host.Scalar("SELECT \"U_Status\" FROM \"@CT_SR_OSDO\" WHERE \"DocEntry\" = 981"));
        }

        /// <summary>
        /// A document's receipt from the host's start, into the prefix's warehouse (bin-managed) and its bin A2, with
        /// storage units made from the SSCCs its serials carry: the units and their lines stored in the WMS
        /// installation's tables (parent before child, a unit of units lists them, a leaf unit its batches).
        /// </summary>
        [Fact]
        public void StorageUnitsOfTheSerialsSSCCsAreStored()
        {
            ReceiptInBin("SR", 503);
            host.Execute("INSERT INTO \"@CT_SR_OSDO\" (\"Code\", \"Name\", \"DocEntry\", \"U_TransType\", \"U_Status\") VALUES ('SDOC', 'SDOC', 975, '59', 'AC')");
            host.Execute("INSERT INTO \"@CT_SR_OSDB\" (\"Code\", \"DocEntry\", \"U_BaseEntry\", \"U_ItemCode\", \"U_DistNumber\", \"U_Revision\", \"U_ExpiryDate\", \"U_Status\") VALUES ('9751', 9751, 975, 'SR-ITEM', 'B-SR1', 'R1', '2027-06-30', '0')");
            // a pallet holding a carton, the carton holding the two serials
            host.Execute("INSERT INTO \"@CT_SR_ODSU\" (\"Code\", \"Name\", \"DocEntry\", \"U_Code\", \"U_SSCC\", \"U_ParentSSCC\", \"U_BaseEntry\", \"U_Direction\", \"U_BaseParentCode\") VALUES " +
                         "('SRP', 'SRP', 9753, 'PAL-SR', 'S-PAL', '', 975, 'Out', 'SRP'), ('SRC', 'SRC', 9754, 'CAR-SR', 'S-CAR', 'S-PAL', 975, 'Out', 'SRP')");
            host.Execute("INSERT INTO \"@CT_SR_OSDS\" (\"Code\", \"DocEntry\", \"U_BaseEntry\", \"U_BaseDocEntry\", \"U_Direction\", \"U_ItemCode\", \"U_Revision\", \"U_SN\", \"U_STempl\", \"U_DistNumber\", \"U_SSCC\", \"U_Accepted\") VALUES " +
                         "('9751', 9751, 975, 0, 'Out', 'SR-ITEM', 'R1', 'SN-SR2', 'SR-TPL', 'B-SR1', 'S-CAR', 'Y'), ('9752', 9752, 975, 0, 'Out', 'SR-ITEM', 'R1', 'SN-SR3', 'SR-TPL', 'B-SR1', 'S-CAR', 'Y')");
            LicenceGate.BehindTheGate();

            var saved = host.Send(HttpMethod.Post, "serialization/api/SerializationReceipt/SaveReceiptDocument?docEntry=975&baseDocumentType=59&cardCode=&whsCode=SR&series=0&binCode=SR-A2&user=1", "");
            Assert.True(saved.IsSuccessStatusCode, saved.Content.ReadAsStringAsync().Result);
            // the pallet and the carton in the bin, the carton under the pallet, a line each
            Assert.Equal("SR-A2", host.Scalar("SELECT \"U_BinCode\" FROM \"@CT_WMS_OSTU\" WHERE \"Code\" = 'SRP' AND \"U_Code\" = 'PAL-SR' AND \"U_SSCC\" = 'S-PAL' AND \"U_WhsCode\" = 'SR' AND \"U_Status\" = 'O'"));
            Assert.Equal("PAL-SR", host.Scalar("SELECT \"U_Parent\" FROM \"@CT_WMS_OSTU\" WHERE \"Code\" = 'SRC' AND \"U_SSCC\" = 'S-CAR' AND \"U_BinAbs\" = 5032"));
            Assert.Equal("SU", host.Scalar("SELECT \"U_ItemType\" FROM \"@CT_WMS_STU1\" WHERE \"Code\" = 'SRP' AND \"U_ItemCode\" = 'CAR-SR' AND \"U_Quantity\" = 1"));
            Assert.Equal(2m, host.Scalar("SELECT L.\"U_Quantity\" FROM \"@CT_WMS_STU1\" L JOIN \"OBTN\" B ON B.\"AbsEntry\" = L.\"U_SnOrBtnAbs\" WHERE L.\"Code\" = 'SRC' AND L.\"U_ItemCode\" = 'SR-ITEM' AND B.\"DistNumber\" = 'B-SR1' AND L.\"U_ItemType\" = 'IT'"));
            Assert.Equal(2L, host.Scalar("SELECT count(*) FROM \"@CT_WMS_STU1\" WHERE \"Code\" IN ('SRP', 'SRC')"));
        }

        /// <summary>A serial in a bin of the prefix's warehouse, made bin-managed, with the tables a goods receipt writes.</summary>
        private void ReceiptInBin(string prefix, int entry)
        {
            SerialInBin(prefix, entry);
            host.Execute("ALTER TABLE \"OWHS\" ADD COLUMN IF NOT EXISTS \"BinActivat\" char(1)");
            host.Execute("UPDATE \"OWHS\" SET \"BinActivat\" = 'Y' WHERE \"WhsCode\" = @p0", prefix);
            host.Execute("CREATE TABLE IF NOT EXISTS \"OPOR\" (\"DocEntry\" integer PRIMARY KEY, \"DocStatus\" char(1))");
            // the user fields ProcessForce and WMS keep on goods receipt lines and on batches
            host.Execute("CREATE TABLE IF NOT EXISTS \"IGN1\" (\"DocEntry\" integer NOT NULL, \"LineNum\" integer NOT NULL, \"U_Revision\" varchar(50), \"U_RevisionName\" varchar(100), PRIMARY KEY (\"DocEntry\", \"LineNum\"))");
            host.Execute("CREATE TABLE IF NOT EXISTS \"OBTN\" (\"AbsEntry\" integer PRIMARY KEY, \"ItemCode\" varchar(50), \"DistNumber\" varchar(36), \"SysNumber\" integer, \"Status\" char(1), " +
                         "\"MnfSerial\" varchar(36), \"LotNumber\" varchar(36), \"ExpDate\" timestamp, \"MnfDate\" timestamp, \"InDate\" timestamp, \"Location\" varchar(100), \"Notes\" text, " +
                         "\"U_Revision\" varchar(50), \"U_RevisionDesc\" varchar(100), \"U_SupNumber\" varchar(100), \"U_WMSStatus\" varchar(1), \"U_ExpiryTime\" integer, \"U_ConsDate\" timestamp, " +
                         "\"U_InDate\" timestamp, \"U_LstInDate\" timestamp, \"U_NxtInDate\" timestamp, \"U_MnfDocEntry\" integer, \"U_WCoDate\" timestamp, \"U_WExDate\" timestamp, " +
                         "\"U_QCStatus\" varchar(1), \"U_Remarks\" text, \"U_BestBefDate\" timestamp, \"U_Origin\" varchar(100))");
            ProcessForceTables.Install(Company, "Documents.AdditionalBatchDetails.AdditionalBatchDetails");
        }
    }
}
