/*
 * Wires the costing types into a StructureMap container by mapping interfaces to concrete entry,
 * calculator, report and exporter types. The stores and the calculator manager are singletons, so
 * every consumer resolved from the container shares their cached data.
 */
using CylaLia.ProcessForce.API.Costing.New.Calculator;
using CylaLia.ProcessForce.API.Costing.New.DataProviders;
using CylaLia.ProcessForce.API.Costing.New.Export;
using CylaLia.ProcessForce.API.Costing.New.Stores;
using StructureMap;

namespace CylaLia.ProcessForce.API.Costing.New.IoC
{
    internal class StandardRegistry : Registry
    {
        public StandardRegistry()
        {
            For<IItemCostingEntry>().Use<ItemCostingEntry>();
            For<IResourceCostingEntry>().Use<ResourcCostEntity>();
            For<ICostRolledRow>().Use<CostRolledRow>();
            For<IRolledPrice>().Use<RolledCostsEntry>();
            For<ICostEntity>().Use<CostEntity>();
            For<IResourceCostingEntry>().Use<ResourcCostEntity>();
            For<IResourceCost>().Use<ResourceCost>();
            For<CostingBuilder>().Use<CostingBuilder>();
            For<IRolledCostsEntry>().Use<RolledCostsEntry>();

            // Both calculators serve ICostCalculator, so callers pick one by the name "BOM" or
            // "RAW"; without names, the second registration would become the default.
            For<ICostCalculator>().Use<BOMCalulator>().Named("BOM");
            For<ICostCalculator>().Use<LastLevelCalulator>().Named("RAW");
            For<CylaLia.ProcessForce.API.Costing.New.Calculator.IRolledReport>().Use<RolledReport>();
            For<ICpScrCostEntry>().Use<CoproductScrapCostEntry>();


            // Without Singleton() a store would be rebuilt on each resolve and lose what it
            // collected, while the providers next to it keep the default lifecycle.
            For<ItemStore>().Use<ItemStore>().Singleton();
            For<ItemDataProvider>().Use<ItemDataProvider>();
            For<RoutingNameStore>().Use<RoutingNameStore>().Singleton();
            For<RtgNameDataProvider>().Use<RtgNameDataProvider>();
            For<OprNameDataProvider>().Use<OprNameDataProvider>();
            For<OperationNameStore>().Use<OperationNameStore>().Singleton();
            For<ResourceNameStore>().Use<ResourceNameStore>().Singleton();
            For<RscNameDataProvider>().Use<RscNameDataProvider>();
            For<CostingDataExporter>().Use<CostingDataExporter>();
            For<RollupToitemCostingUdoDataExporter>().Use<RollupToitemCostingUdoDataExporter>();


            // ForSingletonOf registers the concrete type itself as a singleton, a shorter form of
            // the For/Use/Singleton lines above.
            ForSingletonOf<CalculatorManager>();
            ForSingletonOf<RolledReportStore>();
        }
    }
}
