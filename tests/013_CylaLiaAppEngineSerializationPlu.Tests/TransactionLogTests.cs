using System.Net.Http;
using Xunit;

namespace CylaLia.AppEngine.SerializationPlugin.Tests
{
    /// <summary>
    /// The transaction log from the host's start: each posted row is added to the log (its code given by the bean), and
    /// a goods issue (type 15) of a serial sets the serial's status in its master data.
    /// </summary>
    public partial class SerializationPluginTests
    {
        [Fact]
        public void TransactionLogRowsAreSavedAndTheSerialsStatusSet()
        {
            SerialInBin("LG", 401);

            var saved = host.Send(HttpMethod.Post, "serialization/api/SerializationTranzactionLog/SaveTransactionLog", new[]
            {
                new { U_ParentCode = "LGS1", U_TransType = "15", U_TransEntry = 77, U_Direction = 1, U_WhsCode = "01" },
                new { U_ParentCode = "LGS1", U_TransType = "15", U_TransEntry = 77, U_Direction = 0, U_WhsCode = "01" }
            });
            Assert.True(saved.IsSuccessStatusCode, saved.Content.ReadAsStringAsync().Result);
            Assert.Equal(2L, host.Scalar("SELECT count(DISTINCT \"Code\") FROM \"@CT_SR_OSTR\" WHERE \"U_ParentCode\" = 'LGS1' AND \"U_TransEntry\" = 77"));
            Assert.Equal(2, host.Scalar("SELECT \"U_LStatus\" FROM \"@CT_SR_OSMD\" WHERE \"Code\" = 'LGS1'"));
        }
    }
}
