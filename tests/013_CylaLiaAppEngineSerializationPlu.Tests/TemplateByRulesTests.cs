using System.Net.Http;
using CylaLia.AppEngine.Host.Tests;
using Xunit;

namespace CylaLia.AppEngine.SerializationPlugin.Tests
{
    /// <summary>
    /// From the host's start: the serialization document's template by rules (038's rules @CT_SR_OSRU: the item group's
    /// rules by position, an item's own rule before its group's, the default rule of no group when none matches).
    /// </summary>
    public partial class SerializationPluginTests
    {
        [Fact]
        public void TemplateIsChosenByTheRules()
        {
            Assert.NotNull(host.Token);
            // the company's item master (the rules' query joins it)
            host.Execute("ALTER TABLE \"OITM\" ADD COLUMN IF NOT EXISTS \"ItemCode\" varchar(50), ADD COLUMN IF NOT EXISTS \"ItmsGrpCod\" integer");
            host.Execute("INSERT INTO \"@CT_SR_OSRU\" (\"Code\", \"DocEntry\", \"U_Position\", \"U_ItmsGrpCod\", \"U_ItemCode\", \"U_Revision\", \"U_TemplateCode\") VALUES " +
                "('RU1', 1, 1, 310, 'RULE-ITEM', '', 'TPL-ITEM'), ('RU2', 2, 2, 310, '', '', 'TPL-GROUP'), ('RU3', 3, 3, -1, '', '', 'TPL-DEFAULT')");
            LicenceGate.BehindTheGate();
            const string byRules = "serialization/api/SerializationDocument/GetSerializationTemplateCode/";

            Assert.Equal("TPL-ITEM", Template(byRules + "310/RULE-ITEM/R1"));
            Assert.Equal("TPL-GROUP", Template(byRules + "310/OTHER-ITEM/R1"));
            Assert.Equal("TPL-DEFAULT", Template(byRules + "320/OTHER-ITEM/R1"));
        }

        private string Template(string path)
        {
            var answer = host.Send(HttpMethod.Get, path);
            Assert.True(answer.IsSuccessStatusCode, answer.Content.ReadAsStringAsync().Result);
            return (string)host.Json(answer);
        }
    }
}
