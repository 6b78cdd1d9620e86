/*
 * Refreshes price-list costs and recalculates or overwrites the cost lines of an item costing
 * document. RollUp first reloads price-list prices on detail, coproduct and scrap lines. It then
 * passes this document to a RollUpManager, with an exporter registered, to calculate a single
 * entry. Revaluate forces one flat price onto the cost lines, either on every line or only on one
 * warehouse's lines. The single-argument overload chooses the warehouses and delegates to the
 * two-argument one.
 */
using CylaLia.ProcessForce.API.Core;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Costing.New;
using CylaLia.ProcessForce.API.Costing.New.Export;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    internal partial class ItemCosting : UDOBean, IItemCosting
    {
        /// <summary>
        /// Only lines of type "PL" or "PN" with a price list set are updated. Each gets the price
        /// of the header's U_ItemCode from the line's own price list, so detail, coproduct and
        /// scrap lines all receive the header item's price.
        /// </summary>
        public void RefreshPriceLists()
        {
            foreach (var res in CostingDetails.Where(p => (p.U_Type == "PL" || p.U_Type == "PN") && !string.IsNullOrEmpty(p.U_PriceList)))
            {
                res.U_ItemCost = CostingTools.GetPrice(Token, U_ItemCode, res.U_PriceList);
            }

            foreach (var res in Coproducts.Where(p => (p.U_Type == "PL" || p.U_Type == "PN") && !string.IsNullOrEmpty(p.U_PriceList)))
            {
                res.U_ItemCost = CostingTools.GetPrice(Token, U_ItemCode, res.U_PriceList);
            }

            foreach (var res in Scrap.Where(p => (p.U_Type == "PL" || p.U_Type == "PN") && !string.IsNullOrEmpty(p.U_PriceList)))
            {
                res.U_ItemCost = CostingTools.GetPrice(Token, U_ItemCode, res.U_PriceList);
            }
        }

        public Result RollUp(List<string> warehouses = null)
        {
            RollUpManager rollUpManager = new RollUpManager(Token);
            // Price lists are refreshed before the configuration is built, so the roll-up starts
            // from current list prices.
            RefreshPriceLists();
            // Coproduct and scrap own costs and the FG batch size are all switched off. The batch
            // size comes from U_OptCostBatchSize, and this document is passed as the target UDO.
            SingleRollUpEntryConfiguration config = new SingleRollUpEntryConfiguration()
            {
                BatchSize = U_OptCostBatchSize,
                CostCategory = U_CostCategoryCode,
                ItemCode = U_ItemCode,
                Revision = U_RevCode,
                UseCoproductOwnCost = false,
                UseScrapOwnCost = false,
                UseFGBatchSize = false,
                ItemCostingUdo = this
            };
            rollUpManager.WithExport<RollupToitemCostingUdoDataExporter>();
            rollUpManager.CalculateSingle(config);

            return new Result();
        }



        public void Revaluate(double price, string warehouse = "")
        {
            // Detail lines are neutralized and then given the price as both unit cost and total.
            // For example, a price of 12.5 leaves U_ItemCost and U_Total both at 12.5. Coproduct
            // and scrap lines are only neutralized.
            void SetValue(IItemCostingCostingDetails res) { res.Neutralize(); res.U_ItemCost = price; (res as ItemCostingCostingDetails).U_Total = price; };
            void NeutralizeCoProduct(IItemCostingCoproducts cp) { cp.Neutralize(); };
            void NeutralizeScrap(IItemCostingScrap res) { res.Neutralize(); };
            // Rolled-cost precision rows get the price, converted from double to decimal, as
            // material and total for both the ATL and TC fields.
            void ResetRolledUpCost(IItemCostingRolledCostPrecision p) { p.Neutralize(); p.ATLMaterial = (decimal)price; p.ATLTotal = (decimal)price; p.TCMaterial = (decimal)price; p.TCTotal = (decimal)price; };
            // When costs are kept per warehouse, only lines whose U_WhsCode matches exactly are
            // touched; an empty warehouse matches only lines with an empty warehouse.
            if (IsItemCostManagedPerWarehouse)
            {
                foreach (var res in CostingDetails.Where(p => p.U_WhsCode == warehouse))
                {
                    SetValue(res);
                }

                foreach (var res in Coproducts.Where(p => p.U_WhsCode == warehouse))
                {
                    NeutralizeCoProduct(res);
                }

                foreach (var res in Scrap.Where(p => p.U_WhsCode == warehouse))
                {
                    NeutralizeScrap(res);
                }

                var query = RolledCostPrecision.Where(p => p.U_WhsCode == warehouse);
                foreach (var res in query)
                {
                    ResetRolledUpCost(res);
                }
            }
            else
            {
                // Without per-warehouse costs every line is revalued and the warehouse argument
                // plays no part.
                foreach (var res in CostingDetails.Where(p => true))
                {
                    SetValue(res);
                }

                foreach (var res in Coproducts.Where(p => true))
                {
                    NeutralizeCoProduct(res);
                }

                foreach (var res in Scrap.Where(p => true))
                {
                    NeutralizeScrap(res);
                }

                var query = RolledCostPrecision.Where(p => true);
                foreach (var res in query)
                {
                    ResetRolledUpCost(res);
                }
            }
        }

        /// <summary>
        /// With per-warehouse costs, each warehouse from GetWarehouses receives the same price in
        /// turn. Otherwise an empty warehouse is passed, which the two-argument overload does not
        /// use in that mode.
        /// </summary>
        public void Revaluate(double price)
        {
            if (IsItemCostManagedPerWarehouse)
            {
                var warehouses = GetWarehouses();
                foreach (var warehouse in warehouses)
                {
                    Revaluate(price, warehouse);
                }
            }
            else
            {
                Revaluate(price, "");
            }
        }
    }
}
