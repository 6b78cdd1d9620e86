/*
 * Runs one MRP scenario calculation inside a StructureMap container, which the constructors build
 * from base and live-connection registries plus optional extra configuration. The container also
 * resolves MRPManager to this same instance. RunMRP registers the container with static query
 * helpers under the scenario token and loads the scenario and its warnings. It then initializes
 * managers, items, warehouses, supply, documents and forecasts in a fixed order before generating
 * recommendations and recalculating path quantities. Its finally block removes the run's working
 * rows and the static registrations whether or not the run succeeds.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Core.InternalShema;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Services;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using CylaLia.ProcessForce.API.Tools.MRP.StructureMap;
using CylaLia.ProcessForce.API.Tools.MRP.Utils.Progress;
using NLog;
using PostSharp.Patterns.Diagnostics;
using StructureMap;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CylaLia.ProcessForce.API.Tools.MRP
{
    public class MRPManager
    {
        public MRPManager()
        {
            InitializeContainer(null,
                                new BaseRegistry(),
                                new LiveConnectionRegistry());
        }

        /// <summary>
        /// The external registry is added after the base and live registries, so its registrations
        /// are applied last and can replace their defaults.
        /// </summary>
        public MRPManager(Registry externalRegistry)
        {
            InitializeContainer(null,
                                new BaseRegistry(),
                                new LiveConnectionRegistry(),
                                externalRegistry);
        }

        /// <summary>
        /// The action runs inside InitializeContainer after all registries have been added, so it
        /// sees and can change their registrations.
        /// </summary>
        public MRPManager(Action<ConfigurationExpression> initializationAction)
        {
            InitializeContainer(initializationAction,
                                new BaseRegistry(),
                                new LiveConnectionRegistry());
        }

        public IContainer Container { get; private set; }

        private void InitializeContainer(Action<ConfigurationExpression> initializationAction, params Registry[] registries)
        {
            Container = new Container(x =>
            {
                // The placeholder progress service is registered before the registries, so any
                // registry or initialization action can replace it.
                x.For<IProgressService>().Use<DumyProgressService>().Singleton();
                foreach (var registry in registries)
                    x.AddRegistry(registry);
                if (initializationAction != null)
                    initializationAction(x);
                // This registration comes last and returns this instance, so resolving MRPManager
                // always yields the manager that built the container.
                x.For<MRPManager>().Use(() => this).Singleton();
            });
        }

        /// <summary>
        /// Reconfigures the existing container so T resolves to TK. Without the singleton flag, the
        /// container's default lifecycle applies.
        /// </summary>
        public void InjectType<T, TK>(bool singleton) where TK : T
        {
            Container.Configure(x =>
            {
                var i = x.For<T>().Use<TK>();
                if (singleton)
                    i.Singleton();
            });
        }

        public IProgressService GetProgressService()
        {
            return Container.GetInstance<IProgressService>();
        }

        public void SaveConfiguration(bool value)
        {
            GetPackage().SaveConfiguration = value;
        }

        public void LoadConfigurationFromPackage(MrpPackage package)
        {
            // The package resolved from the container takes the cached data and is marked to load
            // from cache.
            var pkg = GetPackage();
            pkg.CachedData = package.CachedData;
            pkg.LoadFromCache = true;
            // Any DBType other than "H", including null, selects SQL.
            ConnectionHolder.DbType = (package.DBType == "H") ? DatabaseType.Hana : DatabaseType.SQL;
        }

        public MrpPackage GetPackage()
        {
            return Container.GetInstance<MrpPackage>();
        }

        public string Token { get; internal set; }
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Counts RunMRP calls on this manager; MarkPathAsNotVisited acts only once it exceeds one.
        /// </summary>
        private int runcCounter = 0;
        /// <summary>
        /// Warnings is appended to by LoadConfiguration and never reset here, so repeated runs on
        /// one manager accumulate entries.
        /// </summary>
        public List<string> Warnings { get; set; } = new List<string>();

        public Result RunMRP(IScenario scenario)
        {
            try
            {
                // The token is stored first because InitializeManagers and CleanOMRBData later
                // read it.
                this.Token = scenario.Token;
                IProgressService progressService = Container.GetInstance<IProgressService>();
                // These static helpers are keyed by token and are unregistered in the finally
                // block, even when a later step throws.
                CostingQueries.AddContainer(scenario.Token, this.Container);
                TechnologyQueries.AddContainer(scenario.Token, this.Container);
                ItemUtils.Costing.AddContainer(scenario.Token, this.Container);
                runcCounter++;
                progressService.SetProgress(1);
                // Must precede InitializeManagers, which reads Configuration.Code to initialize
                // progress.
                LoadConfiguration(scenario);
                // The run's items in the working table @CT_PF_OMRB under the run's GUID, which the item and document
                // texts bind (a run from a package reads its recorded data instead).
                if (!isRunFromPackage)
                {
                    // The "N" format gives 32 hex digits without hyphens. CleanOMRBData later
                    // deletes the rows stored under this value.
                    _GUID = Guid.NewGuid().ToString("N");
                    MRPQueries.FillOMRBData(Token, scenario.Code, _GUID);
                }
                progressService.SetProgress(2);
                // Managers are resolved only after LoadScenarioData has rebound IScenario, so they
                // receive the loaded configuration.
                InitializeManagers();
                progressService.SetProgress(3);
                ItemInitializator.InitializeItems(this);
                progressService.SetProgress(4);
                WhsManager.Initialize(this);
                progressService.SetProgress(5);
                SupplyManager.Initialize();
                progressService.SetProgress(6);
                DocumentLoadManager.Initialize(Configuration);
                // Progress value 6 is reported twice, once after supply and once after document
                // loading.
                progressService.SetProgress(6);
                Engine.Managers.ForecastManager.ConsumeForecast(this.Container);
                progressService.SetProgress(7);
                Container.GetInstance<DocumentManager>().InitializeDocuments();
                progressService.SetProgress(8);
                // First recalculation, over the documents loaded so far. It is repeated after
                // recommendations are generated and concatenated.
                RecalculateCumulativeQuantityInPaths();
                progressService.SetProgress(9);
                BeforeGeneratingRecomendations();
                progressService.SetProgress(10);
                SupplyManager.Start();
                SupplyManager.ConcatenateRecommendation();
                SupplyManager.RebuildPathsForItemManagedByNone();
                RecalculateCumulativeQuantityInPaths();
                progressService.SetProgress(85);
                // A new AggregationManager is created on every run.
                this.AggManager = new AggregationManager();
                GetPackage().schemas = UDORepresentation.GetRepresentationProvider(Token).GetAllSchemas(Token);
                return new Result();
            }
            finally
            {
                // Cleanup runs before the static registrations are removed. Exceptions from the
                // deletion are swallowed, so the removals below still run.
                CleanOMRBData();
                CostingQueries.RemoveContainer(scenario.Token);
                TechnologyQueries.RemoveContainer(scenario.Token);
                ItemUtils.Costing.RemoveContainer(scenario.Token);
            }
        }

        internal void CleanOMRBData()
        {
            try
            {
                // Nothing is deleted when no GUID has been set.
                if (!string.IsNullOrEmpty(this._GUID))
                    MRPQueries.DeleteOMRBData(this.Token, this._GUID);
            }
            catch { }
        }

        private void LoadConfiguration(IScenario scenario)
        {
            LoadScenarioData(scenario);
            // Demand entities are moved automatically only when the scenario does not ignore
            // cumulative lead time.
            Container.GetInstance<IEntityDependencyOptions>().AutoMoveDemandEntity = (scenario.U_IgnoreCumulativeLT == CylaLia.ProcessForce.API.Enumerators.YesNoType.No);
            // Each warehouse can add up to three warnings, one for each of inventory, supply or
            // demand that it excludes.
            foreach (IScenarioWhsInfo w in scenario.Warehouses)
            {
                if (w.U_InclInventory == CylaLia.ProcessForce.API.Enumerators.YesNoType.No)
                {
                    Warnings.Add(string.Format(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_WarehouseInclInventory"), w.U_WhsCode));
                }

                if (w.U_Supply == CylaLia.ProcessForce.API.Enumerators.YesNoType.No)
                {
                    Warnings.Add(string.Format(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_WarehouseInclSupply"), w.U_WhsCode));
                }

                if (w.U_Demand == CylaLia.ProcessForce.API.Enumerators.YesNoType.No)
                {
                    Warnings.Add(string.Format(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_WarehouseInclDemand"), w.U_WhsCode));
                }
            }
        }

        private void LoadScenarioData(IScenario scenario)
        {
            // The loader is resolved by the name "IScenario" and used through its typed
            // ScenarioData interface.
            ScenarioData scenarioData = (Container.GetInstance<IBaseLoader>(("IScenario")) as ITypedBaseLoader<ScenarioData>).Load(scenario);
            this.Configuration = scenarioData.Scenario;
            // The period is copied into ConfProperties, which other code reads without needing the
            // scenario.
            ConfProperties.U_Period = Configuration.U_Period;
            this.ScenarioData = scenarioData;
            // Rebinds IScenario so that later resolutions receive the loaded configuration rather
            // than the caller's scenario object.
            Container.Configure(q => q.For<IScenario>().Use(() => this.Configuration));
        }

        private void AfterDocumentsLoaded()
        {
        }

        private void BeforeGeneratingRecomendations()
        {
        }

        public string _GUID { get; set; }
        public DataLoadManager DocumentLoadManager { get; private set; }
        public Engine.Managers.RuleManager RulesManager { get; private set; }
        public WarehouseManager WhsManager { get; private set; }
        public InternalLeadManager InternalLeadManager { get; private set; }
        public SupplyGenerator SupplyManager { get; private set; }
        public AggregationManager AggManager { get; private set; }
        public Dictionary<IDoc, List<IDoc>> docToAggregate = new Dictionary<IDoc, List<IDoc>>();
        public DocumentManager DocManager { get; set; }
        public Dictionary<string, ItemManager> ItemManagers { get; internal set; }
        public List<IPathItem> AllPaths { get; internal set; }
        public IEnumerable<IDoc> Documents { get { return DocManager.Documents; } }
        public List<IDoc> Recomendations { get; private set; }
        public IScenario Configuration { get; internal set; }
        public ConfigurationProperties ConfProperties { get; internal set; } = new ConfigurationProperties();
        public DateTime EndDate { get; set; } = DateTime.MinValue;
        public bool isRunFromPackage = false;
        public Dictionary<string, string> BasedOnScenarioItems { get; set; }
        public ScenarioData ScenarioData { get; private set; }

        /// <summary>
        /// Clears every queue entry's Visited flag across all paths so that a later traversal can
        /// revisit them.
        /// </summary>
        internal void MarkPathAsNotVisited()
        {
            if (this.runcCounter > 1)
            {
                foreach (var pathItem in AllPaths)
                {
                    foreach (var i in pathItem.Queue.List)
                    {
                        i.Visited = false;
                    }
                }
            }
        }

        private void RecalculateCumulativeQuantityInPaths()
        {
            // Paths with empty queues are skipped, and each remaining queue is sorted before its
            // cumulative quantity is recomputed.
            foreach (var path in AllPaths.Where(p => p.Queue.List.Any()))
            {
                path.Queue.SortEntities();

                // A path is recalculated when its item is managed by anything other than None, or
                // when it belongs to the item's default revision. Example: an item managed by None
                // with paths for default revision "A" and revision "B" gets only "A" recalculated.
                if (path.Item.ManagedBy != CylaLia.ProcessForce.API.Enumerators.ManagedByType.None
                    || path.Revision == path.Item.DefaultRevisionCode)
                {
                    path.RecalculateCumulaiveQuantity();
                }
            }
        }

        private void InitializeManagers()
        {
            DocManager = Container.GetInstance<DocumentManager>();
            DocumentLoadManager = Container.GetInstance<DataLoadManager>();
            WhsManager = Container.GetInstance<WarehouseManager>();
            SupplyManager = Container.GetInstance<SupplyGenerator>();
            // Unlike the other managers, the rule manager is created directly rather than resolved
            // from the container.
            RulesManager = new Engine.Managers.RuleManager();
            InternalLeadManager = Container.GetInstance<InternalLeadManager>();
            // Progress runs from 0 to 100. RunMRP reports steps 1 to 10, then 85, and leaves the
            // remainder to later work.
            GetProgressService().Initialize(Token, "MRPScenarioRunProgress", Configuration.Code, 100, 0);
        }

        public ItemManager GetItemManager(string itemcode)
        {
            ItemManager imgr;
            // Returns null rather than throwing when the item code has no manager.
            return ItemManagers.TryGetValue(itemcode, out imgr) ? imgr : null;
        }

        public bool GroupPurchaseByDay { get; internal set; } = false;

        public IPathSelectorRule GetPathSelectorRule()
        {
            // The rule is chosen from the loaded configuration, so this requires a completed
            // LoadConfiguration and InitializeManagers.
            return RulesManager.GetPathSelectorRule(this.Configuration);
        }

        public string PrintPath(bool OnlyWithData)
        {
            var sb = new StringBuilder();
            IEnumerable<IPathItem> enumerable;
            // Filtering uses Queue.Items, while the recalculation above filters on Queue.List.
            if (OnlyWithData)
                enumerable = AllPaths.Where(p => p.Queue.Items.Count > 0);
            else
                enumerable = AllPaths;
            foreach (var i in enumerable)
            {
                sb.AppendLine(i.Print());
            }
            return sb.ToString();
        }

        public void ClearContainer()
        {
            // After disposal Container is null, so any later call that resolves from it, RunMRP
            // included, fails.
            Container.Dispose();
            Container = null;
        }
    }
}
