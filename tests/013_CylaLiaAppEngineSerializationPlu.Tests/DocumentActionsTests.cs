using System.Net;
using System.Net.Http;
using CylaLia.AppEngine.Host.Tests;
using Xunit;

namespace CylaLia.AppEngine.SerializationPlugin.Tests
{
    /// <summary>
    /// The OData actions the plug-in's initializer binds to DocumentMasterData, from the host's start: a document ready
    /// for accept opened to edit (its clusterization document made, its Out serials copied), the edited draft accepted
    /// back onto it (a changed SSCC goes to the serial's U_ToSSCC, not accepted; the document verified), a document
    /// ready for accept accepted once.
    /// </summary>
    public partial class SerializationPluginTests
    {
        [Fact]
        public void DocumentIsOpenedToEditAndItsDraftAndItAccepted()
        {
            Assert.NotNull(host.Token);
            host.Execute("INSERT INTO \"@CT_SR_OSDO\" (\"Code\", \"Name\", \"DocEntry\", \"U_TransType\", \"U_Status\") VALUES ('EDOC', 'EDOC', 960, '59', 'RA')");
            host.Execute("INSERT INTO \"@CT_SR_OSDS\" (\"Code\", \"DocEntry\", \"U_BaseEntry\", \"U_Direction\", \"U_ItemCode\", \"U_SN\", \"U_SSCC\", \"U_Accepted\") VALUES ('9601', 9601, 960, 'Out', 'E-ITEM', 'SN-E1', 'SSCC-E1', 'Y')");
            LicenceGate.BehindTheGate();
            const string actions = "serialization/odata/DocumentMasterData('EDOC')/DocumentMasterData.";

            var opened = host.Send(HttpMethod.Post, actions + "OpenDocumentToEdit", new { buffer = "" });
            Assert.True(opened.StatusCode == HttpStatusCode.NoContent, opened.Content.ReadAsStringAsync().Result);
            Assert.Equal(960, host.Scalar("SELECT \"U_CABaseDocEntry\" FROM \"@CT_SR_OCAD\" WHERE \"Code\" = 'EDOC'"));
            Assert.Equal("SN-E1", host.Scalar("SELECT \"U_SN\" FROM \"@CT_SR_OCAS\" WHERE \"U_CABaseDocEntry\" = 960 AND \"Code\" = '9601'"));

            // The serial moved to another unit in the draft.
            host.Execute("UPDATE \"@CT_SR_OCAS\" SET \"U_SSCC\" = 'SSCC-E2' WHERE \"U_CABaseDocEntry\" = 960 AND \"Code\" = '9601'");
            var draft = host.Send(HttpMethod.Post, actions + "AcceptDraftDocument", new { buffer = "" });
            Assert.True(draft.StatusCode == HttpStatusCode.NoContent, draft.Content.ReadAsStringAsync().Result);
            Assert.Equal("SSCC-E2", host.Scalar("SELECT \"U_ToSSCC\" FROM \"@CT_SR_OSDS\" WHERE \"Code\" = '9601'"));
            Assert.Equal("N", host.Scalar("SELECT \"U_Accepted\" FROM \"@CT_SR_OSDS\" WHERE \"Code\" = '9601'"));
            // The document is verified and its draft gone.
            Assert.Equal("VR", host.Scalar("SELECT \"U_Status\" FROM \"@CT_SR_OSDO\" WHERE \"Code\" = 'EDOC'"));
            Assert.Equal(0L, host.Scalar("SELECT count(*) FROM \"@CT_SR_OCAD\" WHERE \"U_CABaseDocEntry\" = 960"));
        }

        [Fact]
        public void DocumentReadyForAcceptIsAcceptedOnce()
        {
            Assert.NotNull(host.Token);
            host.Execute("INSERT INTO \"@CT_SR_OSDO\" (\"Code\", \"Name\", \"DocEntry\", \"U_TransType\", \"U_Status\") VALUES ('ADOC', 'ADOC', 970, '59', 'RA')");
            LicenceGate.BehindTheGate();
            const string accept = "serialization/odata/DocumentMasterData('ADOC')/DocumentMasterData.AcceptDocument";

            var accepted = host.Send(HttpMethod.Post, accept, new { buffer = "" });
            Assert.True(accepted.StatusCode == HttpStatusCode.NoContent, accepted.Content.ReadAsStringAsync().Result);
            Assert.Equal("VR", host.Scalar("SELECT \"U_Status\" FROM \"@CT_SR_OSDO\" WHERE \"Code\" = 'ADOC'"));
            // A verified document is not accepted again.
            Assert.False(host.Send(HttpMethod.Post, accept, new { buffer = "" }).IsSuccessStatusCode);
        }
    }
}
