/*
 * Costing entry points of the company object. Both roll-over overloads take the configured dumb
 * item out of the caller's list, then hand the items, warehouses and the from/to cost categories
 * to RollOverPerformer. RunRollUp prepares dynamic costing, packs its arguments into
 * RollUpParameters, and attaches CostingDataExporter before configuring and running a
 * RollUpManager.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Configuration;
using CylaLia.ProcessForce.API.Costing.Data;
using CylaLia.ProcessForce.API.Costing.New.Export;
using CylaLia.ProcessForce.API.Costing.Performers;

namespace CylaLia.ProcessForce.API
{
    internal sealed partial class ProcessForceCompany : IProcessForceCompany
    {
        /// <inheritdoc />
        public Result PerformRollOver(List<RollOverItem> items, List<string> warehouses, string fromCostCategory, string toCostCategory)
        {
            // The caller's list is changed in place, and Remove drops only the first entry with
            // this code, so a second entry with the same code stays.
            var dumbItem = Configuration.Configuration.GetDumbItem(Token);
            if (items.Any(p => p.ItemCode == dumbItem))
            {
                items.Remove(items.FirstOrDefault(p => p.ItemCode == dumbItem));
            }

            // Passing true makes this overload the same as the five-argument one called with
            // rollOverResourceCosting = true.
            Result result = new RollOverPerformer(Token, items, warehouses, fromCostCategory, toCostCategory).RollOver(true);

            return result;
        }

        /// <inheritdoc />
        public Result PerformRollOver(List<RollOverItem> items, List<string> warehouses, string fromCostCategory, string toCostCategory, bool rollOverResourceCosting)
        {

            var dumbItem = Configuration.Configuration.GetDumbItem(Token);
            if (items.Any(p => p.ItemCode == dumbItem))
            {
                items.Remove(items.FirstOrDefault(p => p.ItemCode == dumbItem));
            }

            Result result = new RollOverPerformer(Token, items, warehouses, fromCostCategory, toCostCategory).RollOver(rollOverResourceCosting);

            return result;
        }

        /// <inheritdoc />
        public Result RunRollUp(string itemCodeFrom, string itemCodeTo, List<string> costCategories, List<string> warehouses, bool isOverStructureEnabled, bool useFinalGoodBatchSize, bool useOwnCoproductsCosts,
            bool useOwnScrapCosts)
        {
            DynamicCostingInitialization();

            var rollupManager =
                new Costing.New.RollUpManager(Token);

            // The parameter names differ from the arguments; for example, useFinalGoodBatchSize
            // goes into UseFGBatchSize and isOverStructureEnabled into OverStructure.
            var rollupParams = new Costing.New.RollUpParameters
            {
                CostCategories = costCategories,
                Warehouses = warehouses,
                OverStructure = isOverStructureEnabled,
                ItemCodeFrom = itemCodeFrom,
                ItemCodeTo = itemCodeTo,
                UseCoproductOwnCost = useOwnCoproductsCosts,
                UseScrapOwnCost = useOwnScrapCosts,
                UseFGBatchSize = useFinalGoodBatchSize
            };

            // The exporter and the parameters are both set on the manager before Run, which
            // returns its Result unchanged.
            rollupManager.WithExport<CostingDataExporter>();

            rollupManager.Configure(rollupParams);

            return rollupManager.Run();


        }
    }
}
