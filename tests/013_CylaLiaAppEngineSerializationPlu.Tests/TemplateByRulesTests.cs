using System.Linq;
using System.Net.Http;
using CylaLia.AppEngine.Host.Tests;
using Xunit;

namespace CylaLia.AppEngine.SerializationPlugin.Tests
{
    /// <summary>
    /// From the host's start: the serialization document's template by rules (038's rules @CT_SR_OSRU: the item group's
    /// rules by position, an item's own rule before its group's, the default rule of no group when none matches) and the template's attributes for an item (its group read from the
    /// item master).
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

        [Fact]
        public void ItemsTemplateAttributesComeFromItsGroupsRules()
        {
            Assert.NotNull(host.Token);
            host.Execute("ALTER TABLE \"OITM\" ADD COLUMN IF NOT EXISTS \"ItemCode\" varchar(50), ADD COLUMN IF NOT EXISTS \"ItmsGrpCod\" integer");
            host.Execute("INSERT INTO \"OITM\" (\"ItemCode\", \"ItmsGrpCod\") VALUES ('ATTR-ITEM', 330)");
            host.Execute("INSERT INTO \"@CT_SR_OSRU\" (\"Code\", \"DocEntry\", \"U_Position\", \"U_ItmsGrpCod\", \"U_ItemCode\", \"U_Revision\", \"U_TemplateCode\") VALUES ('RU4', 4, 4, 330, '', '', 'TPL-ATTR')");
            host.Execute("INSERT INTO \"@CT_SR_OSAT\" (\"Code\", \"DocEntry\", \"Name\", \"U_Type\") VALUES ('EXP', 4, 'Expiry', 'D')");
            host.Execute("INSERT INTO \"@CT_SR_OSTM\" (\"Code\", \"DocEntry\", \"Name\") VALUES ('TPL-ATTR', 4, 'Attributes')");
            host.Execute("INSERT INTO \"@CT_SR_STM1\" (\"Code\", \"LineId\", \"U_AttributeCode\", \"U_SNField\") VALUES ('TPL-ATTR', 1, 'EXP', 'U_ExpDate')");
            LicenceGate.BehindTheGate();

            // the item's group (330) read from the item master picks the group's rule
            var answer = host.Send(HttpMethod.Get, "serialization/api/SerializationDocument/GetSerializationTemplateAttributes/ATTR-ITEM/R1");
            Assert.True(answer.IsSuccessStatusCode, answer.Content.ReadAsStringAsync().Result);
            var attribute = host.Json(answer).Single();
            Assert.Equal("EXP", (string)attribute["U_AttributeCode"]);
            Assert.Equal("U_ExpDate", (string)attribute["U_SNField"]);
        }

        private string Template(string path)
        {
            var answer = host.Send(HttpMethod.Get, path);
            Assert.True(answer.IsSuccessStatusCode, answer.Content.ReadAsStringAsync().Result);
            return (string)host.Json(answer);
        }
    }
}
