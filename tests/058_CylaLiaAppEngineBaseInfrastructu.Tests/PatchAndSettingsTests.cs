using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Utils.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CylaLia.AppEngine.Host.Tests
{
    /// <summary>
    /// A PATCH body as the controllers bind it, and a settings file as the configuration writes it.
    /// </summary>
    public class PatchAndSettingsTests
    {
        public class OrderLine
        {
            /// <summary>
            /// [Key] on Code is how the delta matches lines. A line whose Code exists is updated in
            /// place; a new Code adds a line.
            /// </summary>
            [Key]
            public string Code { get; set; }
            public int Quantity { get; set; }
        }

        public class Order
        {
            public string Name { get; set; }
            public List<OrderLine> Lines { get; set; }
        }

        [Fact]
        public void PatchUpdatesAndAddsLinesKeyedByText()
        {
            var order = new Order { Name = "O1", Lines = new List<OrderLine> { new OrderLine { Code = "A", Quantity = 1 } } };
            var delta = JsonConvert.DeserializeObject<DeepDelta<Order>>(
                "{\"Lines\":[{\"Code\":\"A\",\"Quantity\":5},{\"Code\":\"B\",\"Quantity\":2}]}");

            delta.Patch(order);

            // Name is not in the body, so the patch leaves it as it was.
            Assert.Equal("O1", order.Name);
            Assert.Equal(2, order.Lines.Count);
            // Line A is matched by its Code and updated, not added a second time: still two lines.
            Assert.Equal(5, order.Lines.Single(l => l.Code == "A").Quantity);
            Assert.Equal(2, order.Lines.Single(l => l.Code == "B").Quantity);
        }

        [Fact]
        public void NestedSettingIsSavedUnderSectionsTheFileLacks()
        {
            var path = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(path, "{}");
            try
            {
                var json = new JsonObject(path);
                json.Read();
                // The key is dynamic and passed by ref, so Set may rewrite it. The test expects it
                // back unchanged.
                dynamic key = "Test:Jobs:Nightly";
                json.Set(ref key, new JValue(true));
                json.Save();

                Assert.Equal("Test:Jobs:Nightly", (string)key);
                // The file starts as {}. Set must create the sections Test and Jobs it lacks
                // before writing Nightly.
                Assert.True((bool)JObject.Parse(File.ReadAllText(path))["Test"]["Jobs"]["Nightly"]);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
