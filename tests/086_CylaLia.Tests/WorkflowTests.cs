using System.IO;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using System.Xml.Serialization;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;
using Newtonsoft.Json;
using Xunit;

namespace CylaLia.WMS.Server.Tests
{
    /// <summary>The workflows the start menu's buttons fetch, over HTTP behind the gate.</summary>
    [Collection("server")]
    public class WorkflowTests
    {
        private readonly ServerFixture server;

        public WorkflowTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// The user's template (TemplateWorkflowUser-{user}) with one container, stored as 087's designer stores it
        /// (Container_{Uid}, the workflow as JavaScriptSerializer writes it).
        /// </summary>
        private void Template()
        {
            var container = new Workflow
            {
                Uid = "StockMoves-Container",
                Name = "StockMoves-Container",
                DataBinding = new WorkflowBinding { Type = "Document", Subtype = "ContainerSubMenu" },
                Steps = new[] { new Step { Name = "ContainerSubMenu", Items = new[] { new Item { Uid = "Title", Type = 14, Specyfic = new Specific { Title = "Stock Moves" } } } } }
            };
            // Single quotes are doubled so the JSON stays inside the SQL string literal below; one
            // quote in a title would otherwise end the literal.
            var json = new JavaScriptSerializer().Serialize(container).Replace("'", "''");
            // Both tests call this, so the rows are deleted before they are inserted: the user's
            // key and the template's container row each stay single. The user's key names the
            // template, and the template's rows hold the container under Container_{Uid}.
            server.Sql(@"CREATE TABLE IF NOT EXISTS ""@CT_WMS_OCCT"" (""Code"" varchar(50), ""Name"" varchar(100), ""U_Key"" varchar(254), ""U_Value"" text);
CREATE TABLE IF NOT EXISTS ""@CT_WMS_OWTT"" (""Code"" varchar(50), ""Name"" varchar(100), ""U_TemplateName"" varchar(100), ""U_Key"" varchar(254), ""U_Value"" text);
DELETE FROM ""@CT_WMS_OCCT"" WHERE ""U_Key"" = 'TemplateWorkflowUser-worker';
DELETE FROM ""@CT_WMS_OWTT"" WHERE ""U_TemplateName"" = 'Warehouse';
INSERT INTO ""@CT_WMS_OCCT"" (""Code"", ""Name"", ""U_Key"", ""U_Value"") VALUES ('T', 'T', 'TemplateWorkflowUser-worker', 'Warehouse');
INSERT INTO ""@CT_WMS_OWTT"" (""Code"", ""Name"", ""U_TemplateName"", ""U_Key"", ""U_Value"") VALUES ('1', '1', 'Warehouse', 'Container_StockMoves-Container', '" + json + "')");
        }

        /// <summary>The start menu's button of a container, as the designer makes it from the shipped OtherControlFromXML.xml.</summary>
        private static ActionDescription ContainerButtonAction(string uid)
        {
            Workflow items;
            using (var reader = File.OpenRead(Path.Combine(Path.GetDirectoryName(typeof(WorkflowTests).Assembly.Location), "WorkflowManager", "XMLFiles", "OtherControlFromXML.xml")))
                items = (Workflow)new XmlSerializer(typeof(Workflow)).Deserialize(reader);
            // Single throws when the shipped XML has no TransactionContainerButton item or more
            // than one.
            var button = items.Steps[0].Items.Single(i => i.Uid == "TransactionContainerButton");
            // The action's second parameter carries the container's uid, the same slot the
            // designer fills for a saved container.
            button.Specyfic.Actions[0].Parameters[1].Value = uid;
            return button.Specyfic.Actions[0];
        }

        /// <summary>GET with the action's uri parameters as the query, as the client's ServerConnection.Get builds it.</summary>
        private static string Url(ActionDescription action)
        {
            // Only uri parameters join the query, each value URL-encoded: "Stock Moves" would go
            // out as "Stock+Moves", while "-" stays as is.
            return action.Url + "?" + string.Join("&", action.Parameters.Where(p => p.Type == "uri").Select(p => p.Name + "=" + WebUtility.UrlEncode(p.Value)));
        }

        [Fact]
        public void ContainerButton_OpensTheContainerOfTheUsersTemplate()
        {
            var token = server.SignIn();
            Template();
            LicenceGate.BehindTheGate();

            var answer = server.Get(Url(ContainerButtonAction("StockMoves-Container")), token);
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            var workflow = JsonConvert.DeserializeObject<Workflow>(answer.Content.ReadAsStringAsync().Result);
            Assert.Equal("StockMoves-Container", workflow.Uid);
            Assert.Equal("ContainerSubMenu", workflow.DataBinding.Subtype);
            Assert.Equal("StockMoves-Container", workflow.DataBinding.Object.WorkflowID);
            Assert.Equal("Stock Moves", workflow.Steps.Single().Items.Single().Specyfic.Title);
        }

        [Fact]
        public void ContainerButton_OfAContainerTheTemplateLacks_AnswersWorkflowNotFound()
        {
            var token = server.SignIn();
            Template();
            LicenceGate.BehindTheGate();

            var answer = server.Get(Url(ContainerButtonAction("Other-Container")), token);
            // A uid the template lacks is answered with 500 and a plain-text body, not 404; the
            // test pins both.
            Assert.Equal(HttpStatusCode.InternalServerError, answer.StatusCode);
            Assert.Equal("Workflow not found", answer.Content.ReadAsStringAsync().Result);
        }
    }
}
