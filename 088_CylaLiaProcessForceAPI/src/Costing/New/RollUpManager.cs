/*
 * Runs a cost roll-up over item costing entries using its own StructureMap container, in which the
 * stores, data provider and this manager are shared singletons. Configure stores the parameters
 * and registers them in the container. Run or CalculateSingle then collects data, builds the
 * costed structure and calculates entries. Afterwards each registered exporter is initialized with
 * this manager and its export result combined. Run expects Configure to have been called first,
 * because its failure path reads Parameters.
 */
using NLog;

using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Costing.New.Calculator;
using CylaLia.ProcessForce.API.Costing.New.DataProviders;
using CylaLia.ProcessForce.API.Costing.New.Export;
using CylaLia.ProcessForce.API.Costing.New.IoC;
using CylaLia.ProcessForce.API.Costing.New.Stores;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;

using Newtonsoft.Json;

using StructureMap;

using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.ProcessForce.API.Costing.New
{
	[Log]
	public class RollUpManager
	{

		public static Logger _LOGGER = LogManager.GetLogger("RollUp");
		public string Token { get; private set; }
		internal Container Container { get; private set; }
		internal CostEntityStore CostingStore { get; private set; }

		internal BillOfMaterialStore BomStore { get; private set; }

		public RollUpParameters Parameters { get; private set; }

		public List<ICostRollupExporter> Exporters { get; set; }
		/// <summary>
		/// The container is created and configured before anything else, since WithExport and every
		/// store lookup resolve from it.
		/// </summary>
		public RollUpManager(string token)
		{
			this.Token = token;
			Container = new Container();
			InitializeContainer();
			this.Exporters = new List<ICostRollupExporter>();
		}

		/// <summary>
		/// Resolving the exporter from the container lets it share the same singleton stores as the
		/// calculation.
		/// </summary>
		public void WithExport<T>() where T : ICostRollupExporter
			=> this.Exporters.Add(this.Container.GetInstance<T>());

		public IEnumerable<IItemCostingEntry> GetAllCosingData()
			=> this.Container.GetInstance<ItemCostingStore>().GetValues();

		/// <summary>
		/// A failed entry has IsCalcuated cleared in Run, so only entries that both needed and
		/// completed calculation are returned.
		/// </summary>
		public IEnumerable<IItemCostingEntry> GetDataToSave()
			=> this.GetAllCosingData().Where(p => p.IsCalcuated && p.HasToBeCalculated);

		public RollUpManager Configure(RollUpParameters config)
		{
			// Null means the caller left it unset; the config column value "Y" turns rollback on
			// and any other value turns it off.
			if (config.RollbackAllResults == null)
				config.RollbackAllResults = QueryManager.ExecuteSimpleQuery<string>(this.Token, "@CT_PF_CONFIG", "U_RollbackAllRollUpIfFailed") == "Y" ? true : false;
			this.Parameters = config;

			// Registers this exact instance so components resolved later read the same parameters.
			this.Container.Configure(x =>
			{
				x.ForSingletonOf<RollUpParameters>().Use(config);
			});
			return this;
		}
		/// <summary>
		/// Returns "RM" when the entry has no bill of materials. It returns "LL" when any BOM
		/// line's component, looked up under the parent's cost category, has its own BOM, and "FL"
		/// otherwise. For example, a BOM with one raw component and one assembled component gives
		/// "LL".
		/// </summary>
		private string Classify(IItemCostingEntry parent)
		{
			if (!parent.HasBillOfMaterial())
				return "RM";
			if (parent.BillOfMaterial.Items.Any(p => Container.GetInstance<ItemCostingStore>().Get(p.GetCostingKey(parent.CostingKey.CostCategory)).HasBillOfMaterial()))
				return "LL";
			return "FL";
		}


		private void InitializeContainer()
		{
			this.Container.Configure(x =>
			{
				x.ForSingletonOf<ItemCostingStore>();
				x.ForSingletonOf<BillOfMaterialStore>();
				x.ForSingletonOf<CostEntityStore>();
				x.ForSingletonOf<CPScrapEntityStore>();
				x.ForSingletonOf<CostResultsStore>();
				x.ForSingletonOf<ResourceCostStore>();
				x.AddRegistry<StandardRegistry>();
				// Registers this manager so resolved components can reach it and its parameters.
				x.ForSingletonOf<RollUpManager>().Use(this);
				x.ForSingletonOf<RollUpDataProvider>();
			});
		}

		public TimeSpan RunTime { get; private set; }

		public Result Run()
		{
			var result = new Result();
			StatusBarTools.DisplayMessage("RollUp_RetrievingInitialDataThisStepMayTakeUpTo5Minutes");
			var swtotal = System.Diagnostics.Stopwatch.StartNew();

			var swGenerateStructure = BuildStructure();

			StatusBarTools.DisplayMessage("RollUp_RetrievingDataAndCalculatingCosts");
			var calculator = this.Container.GetInstance<CalculatorManager>();
			// The query is lazy, so the GroupBy and the loop each re-evaluate it over the store.
			var values = this.Container.GetInstance<ItemCostingStore>().GetValues().Where(p => p.HasToBeCalculated);

			var classified = values.GroupBy(p => Classify(p));

			var rmList = classified.Where(p => p.Key == "RM").SelectMany(p => p);
			var flList = classified.Where(p => p.Key == "FL").SelectMany(p => p);
			var llList = classified.Where(p => p.Key == "LL").SelectMany(p => p);

			foreach (var item in values)
			{
				try
				{
					var calc = calculator.GetCostCalculator(item);

					// Each entry is calculated as its own entry point for one unit at level 0,
					// with the warehouse taken from its BOM when present.
					item.RolledReport = calc.Calculate(item, new CalculatorSettings { CurrentItemCosting = item, EntryPoint = item.CostingKey, QuantityToCalculate = decimal.One, Level = 0, WhsCode = item?.BillOfMaterial?.U_WhsCode });
				}
				catch (Exception e)
				{
					// A failure marks only this entry uncalculated and records a warning, and the
					// loop continues with the next entry.
					item.IsCalcuated = false;
					result.Errors.Add(new Error() { IsWarning = true, Message = $"{item.ItemKey.ItemCode}, {item.ItemKey.Revision}, {item.CostingKey.CostCategory} : {e.Message}" });
					// With rollback on, every entry is marked uncalculated so GetDataToSave yields
					// nothing, and rethrowing skips export.
					if (this.Parameters.RollbackAllResults.HasValue && Parameters.RollbackAllResults.Value == true)
					{
						foreach (var i in GetAllCosingData())
							i.IsCalcuated = false;
						throw;
					}
				}
			}
			swGenerateStructure.Stop();
			// The stopwatch was started inside BuildStructure, so RunTime covers data collection,
			// structure building and calculation, but not export.
			this.RunTime = swGenerateStructure.Elapsed;
			_LOGGER.Trace($"Costing RolLUp time: {RunTime.TotalMilliseconds} ms");
			_LOGGER.Trace("Exporting");

			var swExport = System.Diagnostics.Stopwatch.StartNew();
			this.InitializeExport();
			result.Combine(this.Export());
			swExport.Stop();
			swtotal.Stop();

			_LOGGER.Trace($"Costing Export time: {swExport.ElapsedMilliseconds} ms");
			_LOGGER.Trace($"Total RollUp time: {swtotal.ElapsedMilliseconds} ms");

			return result;
		}

		public IItemCostingEntry CalculateSingle(SingleRollUpEntryConfiguration configuration)
		{
			var config = configuration.BuildRollUpParameters();
			this.Configure(config);

			var sw = BuildStructure();
			// The full structure is built, but only the entry matching the configuration's costing
			// key is calculated.
			var item = this.Container.GetInstance<ItemCostingStore>().Get(configuration.GetCosingKey());
			var calcSettings = configuration.BuildCalculatorSettings(item);

			var calculator = this.Container
					.GetInstance<CalculatorManager>()
					.GetCostCalculator(item);

			item.RolledReport = calculator.Calculate(item, calcSettings);

			// The extra batch-size calculations do not replace RolledReport.
			if (configuration.BatchSizes is not null && configuration.BatchSizes.Any())
			{
				CalculateForManyBatchSizes(item, calculator, configuration);
			}


			sw.Stop();
			this.RunTime = sw.Elapsed;
			_LOGGER.Trace($" Costing RolLUp for single Item time: {RunTime.TotalMilliseconds} ms");
			_LOGGER.Trace("Exporting");
			var swExport = System.Diagnostics.Stopwatch.StartNew();
			this.InitializeExport();
			// The export result is not returned here; only the calculated entry is.
			this.Export();
			swExport.Stop();
			_LOGGER.Trace($"Costing Export time: {swExport.ElapsedMilliseconds} ms");
			return item;

		}

		private void CalculateForManyBatchSizes(IItemCostingEntry cost, ICostCalculator calculator, SingleRollUpEntryConfiguration configuration)
		{
			foreach (var single in configuration.BatchSizes)
			{
				// Fresh settings are built for every batch size so that one size's batch and
				// routing values do not carry into the next.
				var calcSettings = configuration.BuildCalculatorSettings(cost);
				calcSettings.BatchSizeToCalculate = (decimal)single.BatchSize;
				calcSettings.Routing = single.RoutingCode;
				calculator.Calculate(cost, calcSettings);
			}
		}

		private void InitializeExport()
		{
			if (this.Exporters is null || this.Exporters.Any() == false) return;
			foreach (var item in this.Exporters)
				item.Initialize(this);
		}
		private Result Export()
		{

			// With no exporters the result carries a message and code 101 instead of being empty.
			if (this.Exporters is null || this.Exporters.Any() == false)
				return new Result("Nothing to export", 101, true);
			var result = new Result();
			foreach (var item in this.Exporters)
			{
				var sw = System.Diagnostics.Stopwatch.StartNew();
				result.Combine(item.Export());
				_LOGGER.Trace($"Exported Data using {item.GetType().Name} finished in: {sw.ElapsedMilliseconds} ms");
			}


			return result;
		}

		/// <summary>
		/// The stopwatch is returned still running so the caller can stop it after its own
		/// calculation step.
		/// </summary>
		private System.Diagnostics.Stopwatch BuildStructure()
		{
			var sw = System.Diagnostics.Stopwatch.StartNew();
			_LOGGER.Trace($"RollUp started for ${ JsonConvert.SerializeObject(Parameters)}");

			var dataProvider = this.Container.GetInstance<RollUpDataProvider>();
			// Data must be collected before the builder runs, since both use the shared singleton
			// stores.
			dataProvider.CollectData(Token);

			_LOGGER.Trace($"CollectedRollUpData {dataProvider.CollectTime.TotalMilliseconds} ms");

			var builder = this.Container.GetInstance<CostingBuilder>();
			builder.BuildCosing();
			_LOGGER.Trace($"Building CostedStructure  {builder.BuildTime.TotalMilliseconds} ms");
			return sw;
		}
	}
}
