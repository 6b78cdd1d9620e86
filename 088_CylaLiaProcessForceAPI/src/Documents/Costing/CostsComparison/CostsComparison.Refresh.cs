/*
 * Recalculates this costs comparison document by running a single-item cost rollup for its item,
 * revision, cost category and routing. When the item has a bill of materials, batch size and
 * warehouse come from that record; otherwise batch size stays 1 and the item's default warehouse
 * is used. Each filled example batch size row becomes one setup passed to the rollup, which runs
 * with RollupToCotCategoriesUdoDataExporter registered.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Costing;
using CylaLia.ProcessForce.API.Costing.New;
using CylaLia.ProcessForce.API.Costing.New.Export;
using System;
using System.Linq;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostsComparison
{
    internal partial class CostsComparison : CylaLia.ProcessForce.API.Core.UDOBean, ICostsComparison
    {
        public void Refresh()
        {
            var count = ExampleBatchSizes.Count;
            var rollupManager = new RollUpManager(Token);
            bool billOfMaterialExists = CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.BillOfMaterialExists(Token, U_ItemCode, U_RevisionCode, false);
            // Stays 1.0 when no bill of materials exists.
            var batchSize = 1.0;
            var whsCode = string.Empty;
            if (billOfMaterialExists)
            {
                batchSize = QueryManager.ExecuteSimpleQuery<double>(Token, "@CT_PF_OBOM", "U_BatchSize", new[] { "U_ItemCode", "U_Revision" }, U_ItemCode, U_RevisionCode);
                whsCode = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OBOM", "U_WhsCode", new[] { "U_ItemCode", "U_Revision" }, U_ItemCode, U_RevisionCode);
            }
            else
            {
                whsCode = CylaLia.Core.DI.Tools.ItemUtils.GetDefaultWarehouseForItem(Token, U_ItemCode);
            }
            // Unfilled rows are skipped, so an empty grid yields an empty array, and every setup
            // uses the header routing code.
            var singleItemSetups = ExampleBatchSizes.Where(p => (p as CylaLia.ProcessForce.API.Core.ChildBeans).IsRowFilled()).Select(p => new SingleItemSetup()
            {
                BatchSize = p.U_BatchSize,
                RoutingCode = U_RoutingCode
            }).ToArray();
            rollupManager.WithExport<RollupToCotCategoriesUdoDataExporter>();
            // Co-product and scrap own costs are always off here. UseFGBatchSize is true only for
            // exactly "Y", so null or any other value turns it off.
            rollupManager.CalculateSingle(
                new SingleRollUpEntryConfiguration()
                {
                    CostCategory = U_CostCategoryCode,
                    ItemCode = U_ItemCode,
                    Revision = U_RevisionCode,
                    UseFGBatchSize = U_UseFGBatchSize == "Y",
                    UseCoproductOwnCost = false,
                    UseScrapOwnCost = false,
                    BatchSize = batchSize,
                    CostCompatationUdo = this,
                    WhsCode = whsCode,
                    BatchSizes = singleItemSetups
                });
        }
    }
}
