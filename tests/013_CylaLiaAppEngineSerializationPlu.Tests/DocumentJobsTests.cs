using System.Net.Http;
using CylaLia.AppEngine.Host.Tests;
using Xunit;

namespace CylaLia.AppEngine.SerializationPlugin.Tests
{
    /// <summary>
    /// The serialization document's other jobs from the host's start: an open document finished (ready for accept).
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
    }
}
