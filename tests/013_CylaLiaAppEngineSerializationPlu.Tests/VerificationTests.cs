using System.Linq;
using System.Net.Http;
using System.Collections.Generic;
using CylaLia.AppEngine.Host.Tests;
using Xunit;

namespace CylaLia.AppEngine.SerializationPlugin.Tests
{
    /// <summary>
    /// The verification of a serialization document from the host's start: its Out serials searched by a scanned
    /// number, one accepted, one moved to its target storage unit, one removed, then the document finished and closed.
    /// </summary>
    public partial class SerializationPluginTests
    {
        [Fact]
        public void DocumentIsVerifiedFinishedAndClosed()
        {
            Assert.NotNull(host.Token); // the first sign-in installs 038's objects
            host.Execute("INSERT INTO \"@CT_SR_OSDO\" (\"Code\", \"DocEntry\", \"U_TransType\", \"U_Status\") VALUES ('VDOC', 900, '15', 'OP')");
            host.Execute("INSERT INTO \"@CT_SR_OSDS\" (\"Code\", \"DocEntry\", \"U_BaseEntry\", \"U_Direction\", \"U_ItemCode\", \"U_SN\", \"U_SSCC\", \"U_ToSSCC\") VALUES " +
                         "('9010', 9010, 900, 'Out', 'V-ITEM', 'SN-V1', '', ''), ('9020', 9020, 900, 'Out', 'V-ITEM', 'SN-V2', 'SSCC-A', 'SSCC-B'), ('9030', 9030, 900, 'Out', 'V-ITEM', 'SN-V3', '', ''), ('9040', 9040, 901, 'Out', 'V-ITEM', 'SN-V1', '', '')");
            LicenceGate.BehindTheGate();
            // (each POST carries an empty body: one without a Content-Length is not answered by the self-host under Mono)

            var found = host.Send(HttpMethod.Put, "serialization/api/SerializationVerification/SearchCodes/0?baseDocEntry=900", new Dictionary<string, string> { { "21", "SN-V1" } });
            Assert.True(found.IsSuccessStatusCode, found.Content.ReadAsStringAsync().Result);
            Assert.Equal(new[] { "9010" }, host.Json(found).Select(c => (string)c).ToArray());

            Assert.True(host.Send(HttpMethod.Post, "serialization/api/SerializationVerification/UpdateStatusSerialNumberAccepted/9010", "").IsSuccessStatusCode);
            Assert.True(host.Send(HttpMethod.Post, "serialization/api/SerializationVerification/TransferSerialNumberBetweenSU/9020", "").IsSuccessStatusCode);
            Assert.True(host.Send(HttpMethod.Post, "serialization/api/SerializationVerification/RemoveSerialNumber/9030", "").IsSuccessStatusCode);
            Assert.Equal("Y", host.Scalar("SELECT \"U_Accepted\" FROM \"@CT_SR_OSDS\" WHERE \"Code\" = '9010'"));
            Assert.Equal("SSCC-B", host.Scalar("SELECT \"U_SSCC\" FROM \"@CT_SR_OSDS\" WHERE \"Code\" = '9020' AND \"U_Accepted\" = 'Y' AND COALESCE(\"U_ToSSCC\", '') = ''"));
            Assert.Equal(0L, host.Scalar("SELECT count(*) FROM \"@CT_SR_OSDS\" WHERE \"Code\" = '9030'"));

            var finished = host.Send(HttpMethod.Post, "serialization/api/SerializationVerification/FinishVerificationDocument?docEntry=900", "");
            Assert.True(finished.IsSuccessStatusCode, finished.Content.ReadAsStringAsync().Result);
            Assert.Equal("AC", host.Scalar("SELECT \"U_Status\" FROM \"@CT_SR_OSDO\" WHERE \"Code\" = 'VDOC'"));
            Assert.True(host.Send(HttpMethod.Post, "serialization/api/SerializationVerification/CloseVerificationDocument?docEntry=900", "").IsSuccessStatusCode);
            Assert.Equal("CL", host.Scalar("SELECT \"U_Status\" FROM \"@CT_SR_OSDO\" WHERE \"Code\" = 'VDOC'"));

            // A serial that is not on the document is not found.
            var missing = host.Send(HttpMethod.Post, "serialization/api/SerializationVerification/UpdateStatusSerialNumberAccepted/9030", "");
            Assert.False(missing.IsSuccessStatusCode);
        }
    }
}
