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
    }
}
