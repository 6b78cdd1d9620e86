using System.Linq;
using CylaLia.AppEngine.PPF.Models.ProductionProcessFlow;
using Xunit;

namespace CylaLia.AppEngine.PPF.Models.Tests
{
    public class ProductionProcessFlowTests
    {
        [Fact]
        public void OperationsFlowLinksOperationsOnceAndTheirResources()
        {
            // An operation's id is "{MORDocEntry}_{MOR12LineNum}": 42 and 1 give "42_1". A
            // resource adds its MOR16LineNum: "42_2_7".
            var cutting = new Operation { MORDocEntry = 42, MOR12LineNum = 1 };
            var welding = new Operation { MORDocEntry = 42, MOR12LineNum = 2, RelationType = "FS", U_OprOverlayQty = 5 };
            welding.AddResource(new Resource { MORDocEntry = 42, MOR12LineNum = 2, MOR16LineNum = 7 });
            var flow = new OperationsFlow();

            // The pair says whether each operation was new. Adding a known pair again gives
            // (false, false) and adds no second relation, so the first relation's type FS is kept,
            // not SS.
            Assert.Equal((true, true), flow.AddOperations(welding, cutting));
            Assert.Equal((false, false), flow.AddOperations(new Operation { MORDocEntry = 42, MOR12LineNum = 2, RelationType = "SS" }, cutting));

            var relation = Assert.Single(flow.Relations);
            // The relation runs from the second argument (cutting, 42_1) to the first (welding,
            // 42_2). It takes the first operation's relation type and overlay quantity.
            Assert.Equal(("42_1", "42_2", "FS", 5m), (relation.FromId, relation.ToId, relation.RelationType, relation.OverlayQty));
            Assert.Same(welding, flow.GetOperation(42, 2));
            Assert.Same(relation, flow.GetRelationsForToOperationId("42_2").Single());
            Assert.Equal("42_2_7", flow.GetOperation("42_2").Relations.Single().FromId);
        }

        [Fact]
        public void ManufacturingOrdersFlowKeepsEachOrderAndLinkOnce()
        {
            var flow = new ManufacturingOrdersFlow();
            var assembly = new ManufacturingOrder { DocEntry = 10 };
            var part = new ManufacturingOrder { DocEntry = 11 };

            flow.AddManufacturingOrders(assembly, part);
            Assert.Equal((false, false), flow.AddManufacturingOrders(new ManufacturingOrder { DocEntry = 10 }, part));

            Assert.Equal(new[] { 10, 11 }, flow.ManufacturingOrders.Select(m => m.DocEntry).OrderBy(d => d));
            var link = Assert.Single(flow.Relations);
            // As with operations, the link runs from the second argument (part, 11) to the first
            // (assembly, 10).
            Assert.Equal(("11", "10"), (link.FromId, link.ToId));
        }
    }
}
