using System.Globalization;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.ApplicationDescription;
using CylaLia.WebAPI.Model.UI.Workflows;
using Newtonsoft.Json;
using Xunit;

namespace CylaLia.WebAPI.Model.Tests
{
    public class AppDescriptionTests
    {
        /// <summary>
        /// One button with a remote action and one list with a remote databind, so nested arrays of
        /// both kinds are covered.
        /// </summary>
        private static CT_Application SampleApplication()
        {
            var button = new Item
            {
                Uid = "btnNext",
                Type = Item.CFL_ItemType.ac_manual,
                Left = 5, Top = 200, Width = 100, Height = 40,
                FontSize = 9.5, Enabled = Item.CFL_Enabled.enabled,
                BackgroundColor = "255;255;255",
                Specyfic = new Specific
                {
                    Title = "Next",
                    Actions = new[]
                    {
                        new ActionDescription
                        {
                            Name = "a1", OnEvent = "3", Type = "remote", Return = "workflow.next",
                            Url = "api/vda/clearvdafield",
                            Parameters = new[] { new ActionParameter { Name = "field", Type = "uri", Value = "U_VDA1" } }
                        }
                    }
                }
            };
            var list = new Item
            {
                Uid = "lstDocs",
                Type = 12,
                Specyfic = new Specific
                {
                    Databind = new DatabindDescription
                    {
                        Type = "remote", Url = "api/CompanyList", ValueMember = "DatabaseName", MultiSelect = true,
                        DisplayColumns = new[] { new DisplayColumn { Alias = "CompanyName", ColumnType = 0, Visible = true, Bounds = "0,0,-1,20", FontSize = 9f } },
                        Templates = new[] { new Template { TemplateType = "standard", Height = 38, BackgroundColor = "245;245;245" } }
                    }
                }
            };
            return new CT_Application
            {
                WidthFactor = 2, HeightFactor = 1.5,
                DateFormat = "dd-MM-yyyy", DateSeparator = ".", TwoDigitYearMax = 2049,
                QuantityPrecision = 3, ClientTimeOutSecond = 120,
                QtyNumberFormatInfo = new NumberFormatInfo { NumberDecimalDigits = 3, NumberDecimalSeparator = ",", NumberGroupSeparator = " " },
                BarcodeDecoderPrefixes = new[] { "91", "10" },
                Forms = new[] { new FormDescription { Uid = "frmMainForm", Title = "Start", Width = 240, Height = 320, Startup = true, Items = new[] { button, list } } }
            };
        }

        [Fact]
        public void ApplicationDescriptionRoundTripsThroughTheInitializationJson()
        {
            // The server answers api/Initializations with an array; the client reads the first entry.
            string json = JsonConvert.SerializeObject(new[] { SampleApplication() });
            // Only the first entry of the array is used, as the client does.
            var app = JsonConvert.DeserializeObject<CT_Application[]>(json)[0];

            Assert.Equal(1.5, app.HeightFactor);
            Assert.Equal(120, app.ClientTimeOutSecond);
            // NumberFormatInfo must survive the JSON round trip with its own separators.
            Assert.Equal(",", app.QtyNumberFormatInfo.NumberDecimalSeparator);
            // Three decimal digits, "," as decimal separator and " " as group separator turn
            // 1234.5 into "1 234,500".
            Assert.Equal("1 234,500", 1234.5.ToString("n", app.QtyNumberFormatInfo));
            Assert.Equal(new[] { "91", "10" }, app.BarcodeDecoderPrefixes);

            var form = app.Forms[0];
            Assert.True(form.Startup);
            var action = form.Items[0].Specyfic.Actions[0];
            Assert.Equal("workflow.next", action.Return);
            Assert.Equal("U_VDA1", action.Parameters[0].Value);
            var databind = form.Items[1].Specyfic.Databind;
            Assert.True(databind.MultiSelect);
            Assert.Equal("CompanyName", databind.DisplayColumns[0].Alias);
            Assert.Equal(38, databind.Templates[0].Height);
        }

        [Fact]
        public void ClonedWorkflowCanBeChangedWithoutTouchingTheCachedOne()
        {
            // The workflow reuses the sample's items, so the clone is also tested against nested
            // item actions.
            var cached = new Workflow
            {
                Name = "Delivery",
                DataBinding = new WorkflowBinding { Type = "Document", Subtype = "Delivery" },
                ScannerActions = new[] { new ActionDescription { Id = "s1", Url = "api/items", Parameters = new[] { new ActionParameter { Name = "code", Value = "" } } } },
                Steps = new[] { new Step { Name = "Scan", Items = SampleApplication().Forms[0].Items } }
            };
            var json = JsonConvert.SerializeObject(cached);
            // The clone is taken from an object built by the JSON reader, as the client receives
            // it from the server.
            var fromServer = JsonConvert.DeserializeObject<Workflow>(json);

            // Clone must copy deeply: the changes below reach arrays two and four levels down.
            var copy = (Workflow)fromServer.Clone();
            copy.ScannerActions[0].Parameters[0].Value = "4711";
            copy.Steps[0].Items[0].Specyfic.Actions[0].Url = "changed";

            // The original keeps its empty parameter value and its URL after the copy is edited.
            Assert.Equal("", fromServer.ScannerActions[0].Parameters[0].Value);
            Assert.Equal("api/vda/clearvdafield", fromServer.Steps[0].Items[0].Specyfic.Actions[0].Url);
            // Values left untouched are carried into the copy.
            Assert.Equal("Delivery", copy.DataBinding.Subtype);
        }
    }
}
