/*
 * This StructureMap registry wires the MRP engine. Stores and managers are singletons, so
 * everything resolved from one container shares their state. Lead-time rules, generators and
 * creation strategies are bound to one closed generic type per recommendation argument, so asking
 * for the argument type selects the implementation. The run strategy is not fixed here: it is
 * picked at each resolution from the scenario's processing method.
 */
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Queries.CostingQueries.CachedQuery;
using CylaLia.ProcessForce.API.Queries.TechnologyQueries.CechedQuery;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders;
using CylaLia.ProcessForce.API.Tools.MRP.Engine;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.RecomendationArguments;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.Stategy;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.Strategy;
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using CylaLia.ProcessForce.API.Tools.MRP.Rules.Impl;
using DataLoadManager = CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers.DataLoadManager;
using WarehouseManager = CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers.WarehouseManager;
using NLog;
using StructureMap;

namespace CylaLia.ProcessForce.API.Tools.MRP.StructureMap
{
    class BaseRegistry : Registry
    {
        public BaseRegistry()
        {
            // With ForSingletonOf, the first request creates the instance and every later request
            // in the same container gets that same object.
            ForSingletonOf<SupplyAggregation>();
            ForSingletonOf<GetCostForBOMStore>();
            ForSingletonOf<TechnologyQueriesStore>();
            ForSingletonOf<ItemStore>();
            ForSingletonOf<SupplyGenerator>();
            ForSingletonOf<DataLoadManager>();
            ForSingletonOf<DocumentManager>();
            ForSingletonOf<SupplyGenerator>();
            // This has no singleton lifecycle, so it uses the container's default lifecycle
            // instead of one shared instance.
            For<InternalLeadManager>().Use<InternalLeadManager>();
            ForSingletonOf<WarehouseManager>();
            
            
            // Each argument type gets its own closed interface. Resolving
            // IInternalLeadTimeRule<PurchaseRecomendationArg> therefore yields the purchase rule,
            // and an argument type with no binding here has no rule.
            For<IInternalLeadTimeRule<PurchaseRecomendationArg>>().Use<PurchaseInternalLeadTimeRule>();
            For<IInternalLeadTimeRule<ProductionRecomendationArg>>().Use<ProductionInternalLeadTimeRule>();
            // The name "Sales" lets callers fetch this rule by that key. As the only binding for
            // the base argument type, it is also what an unnamed request returns.
            For<IInternalLeadTimeRule<RecomendationArg>>().Use<SalesInternalLeadTimeRule>()
                .Named("Sales");
            For<IInternalLeadTimeRule<StockTransferRecomendationArg>>().Use<WhsIntenalLeadTimeRule>();
            
            
            For<RecomenationGenerator<ProductionRecomendationArg>>().Use<ProductionGenerator>();
            For<RecomenationGenerator<PurchaseRecomendationArg>>().Use<PurchaseRecomendationGenerator>();
            For<RecomenationGenerator<StockTransferRecomendationArg>>().Use<StockTransferGenerator>();

            
            For<RecomendationGeneratorStrategy<ProductionRecomendationArg>>().Use<ProductionCreationStrategy>();
            For<RecomendationGeneratorStrategy<PurchaseRecomendationArg>>().Use<PurchaseCreationStrategy>();
            For<RecomendationGeneratorStrategy<StockTransferRecomendationArg>>().Use<StockTransferCreationStrategy>();
            
            For<IDatesCalculator>()
                .Use<DatesCalculator>()
                .Singleton();
            
            
            For<RecomendationArg>().Use<RecomendationArg>();

            For<MrpPackage>().Use<MrpPackage>()
                .Singleton();

            // The lambda ignores the container and asks NLog for the logger named "MRP", so every
            // consumer logs under that name.
            For<Logger>().Use<Logger>(x => LogManager.GetLogger("MRP"));

            // Both strategies are registered as concrete types so the factory below can build them
            // with GetInstance.
            For<MorFirstByLevelStrategyByGraph>().Use<MorFirstByLevelStrategyByGraph>();
            For<MorFirstByLevelStrategySequence>().Use<MorFirstByLevelStrategySequence>();

            For<IEntityDependencyOptions>()
                .Use<EntityDependencyOptions>()
                .Singleton();
            
            // On each resolution this reads IScenario from the container. If U_MRPProcessingMethod
            // is exactly "Async" (a case-sensitive match), the graph strategy is built; any other
            // value, null included, gives the sequence strategy.
            For<IRunStrategy>().Use<IRunStrategy>(x =>
                x.GetInstance<IScenario>().U_MRPProcessingMethod=="Async" 
                    ? (IRunStrategy) x.GetInstance<MorFirstByLevelStrategyByGraph>()
                    : (IRunStrategy) x.GetInstance<MorFirstByLevelStrategySequence>()
            );


        }
    }
}
