/*
 * Runs a scheduled cost roll-up job from plugin configuration. RunRollUp reads the job's settings
 * through GetRollUpSettings, which looks up each value under a key formed from the job name, a
 * colon and a label from SettingMessages, and replaces empty or "*" lists of cost categories and
 * warehouses with all active ones from the database. If both lists end up non-empty, the company's
 * roll-up runs and its result is logged; when the roll-over flag is set, the roll-over runs next
 * and is logged too. RollUpSettings carries the values between these steps and is printed into
 * every log entry.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Security;
    using CylaLia.AppEngine.Base.Infrastructure.Configuration;
    using CylaLia.AppEngine.Base.Infrastructure.Plugins;
    using CylaLia.AppEngine.Base.Infrastructure.Security;
    using CylaLia.Core.DI.Database;
    using CylaLia.Core.Exceptions;
    using CylaLia.ProcessForce.API;
    using CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data;
    using CylaLia.ProcessForce.API.Queries.CostingQueries;
    using NLog;
    using StructureMap;
    using System.Linq;

    public class RollUpTools
    {

        /// <summary>
        /// The labels double as configuration key suffixes, so renaming one changes which entry is
        /// read; for example, ItemCodeFrom for job CostRollUpScheduledRecurringJob_0 is read from
        /// the key "CostRollUpScheduledRecurringJob_0:Item From".
        /// </summary>
        public class SettingMessages
        {
            public static string JobName = "CostRollUpScheduledRecurringJob_0";
            public static string ItemCodeFrom = "Item From";
            public static string ItemCodeTo = "Item To";
            public static string CostCategories = "Cost Categories";
            public static string Warehouses = "Warehouses";
            public static string IsOverStructureEnabled = "Perform the roll-up over the structure";
            public static string UseFinalGoodBatchSize = "Use final-goods' batch size value for semi-goods calculations";
            public static string UseOwnCoproductsCosts = "Calculate cost for Coproducts";
            public static string UseOwnScrapCosts = "Calculate cost for Scrap";
            public static string RunRollOver = "Run Roll-Over";
            public static string RollOverCostCategoryFrom = "Cost Category to be copied to Standard cost";
            public static string RollOverTheCostsOfResources = "Roll-over the costs of resources";
        }

        /// <summary>
        /// A plain settings holder; its list properties hold the same list objects passed to the
        /// constructor, so the lists filled by GetRollUpSettings are the ones RunRollUp checks.
        /// </summary>
        public class RollUpSettings
        {
            public string ItemCodeFrom { get; set; }

            public string ItemCodeTo { get; set; }

            public List<string> CostCategories { get; set; }

            public List<string> Warehouses { get; set; }

            public bool IsOverStructureEnabled { get; set; }

            public bool UseFinalGoodBatchSize { get; set; }

            public bool UseOwnCoproductsCosts { get; set; }

            public bool UseOwnScrapCosts { get; set; }

            public bool RunRollOver { get; set; }

            public string RollOverCostCategoryFrom { get; set; }

            public string RollOverCostCategoryTo { get; set; }

            public bool RollOverTheCostsOfResources { get; set; }

            /// <summary>
            /// Defaults are empty strings, empty lists and all flags off.
            /// </summary>
            public RollUpSettings()
            {
                this.RollOverCostCategoryTo = this.RollOverCostCategoryFrom = this.ItemCodeTo = this.ItemCodeFrom = string.Empty;
                this.CostCategories = new List<string>();
                this.Warehouses = new List<string>();
                this.RunRollOver = this.RollOverTheCostsOfResources = this.UseOwnScrapCosts = this.IsOverStructureEnabled = this.UseFinalGoodBatchSize = this.UseOwnCoproductsCosts = false;
            }

            /// <summary>
            /// Stores the arguments as given, without copying the lists or checking for null.
            /// </summary>
            public RollUpSettings(string itemCodeFrom, string itemCodeTo, List<string> costCategories, List<string> warehouses, bool isOverStructureEnabled, bool useFinalGoodBatchSize, bool useOwnCoproductsCosts, bool useOwnScrapCosts, bool runRollOver, string rollOverCostCategoryFrom, string rollOverCostCategoryTo, bool rollOverTheCostsOfResources)
            {
                this.ItemCodeFrom = itemCodeFrom;
                this.ItemCodeTo = itemCodeTo;
                this.CostCategories = costCategories;
                this.Warehouses = warehouses;
                this.IsOverStructureEnabled = isOverStructureEnabled;
                this.UseFinalGoodBatchSize = useFinalGoodBatchSize;
                this.UseOwnCoproductsCosts = useOwnCoproductsCosts;
                this.UseOwnScrapCosts = useOwnScrapCosts;
                this.RunRollOver = runRollOver;
                this.RollOverCostCategoryFrom = rollOverCostCategoryFrom;
                this.RollOverCostCategoryTo = rollOverCostCategoryTo;
                this.RollOverTheCostsOfResources = rollOverTheCostsOfResources;
            }

            /// <summary>
            /// Produces the configuration dump appended to each log message, e.g. "ItemCodeFrom: A,
            /// ItemCodeTo: Z, Warehouses: [W1,W2], CostCategories: [C1], IsOverStructureEnabled:
            /// False, ...".
            /// </summary>
            public override string ToString()
            {
                return "ItemCodeFrom: " + this.ItemCodeFrom + ", ItemCodeTo: " + this.ItemCodeTo + ", Warehouses: [" + string.Join(",", this.Warehouses) + "], CostCategories: [" + string.Join(",", this.CostCategories) + "], " + string.Format("IsOverStructureEnabled: {0}, UseFinalGoodBatchSize: {1}, UseOwnCoproductsCosts: {2}, UseOwnScrapCosts: {3}", this.IsOverStructureEnabled, this.UseFinalGoodBatchSize, this.UseOwnCoproductsCosts, this.UseOwnScrapCosts) + string.Format("RunRollOver: {0}, RollOverCostCategoryFrom: {1}, RollOverCostCategoryTo: {2}, RollOverTheCostsOfResources: {3}", this.RunRollOver, this.RollOverCostCategoryFrom, this.RollOverCostCategoryTo, this.RollOverTheCostsOfResources);
            }
        }
        /// <summary>
        /// Reads every setting through the IPluginConfiguration resolved from the container; the
        /// token is used only by the fallback database queries.
        /// </summary>
        private static RollUpSettings GetRollUpSettings(IContainer Container, string jobName, string token)
        {
            var configuration = Container.GetInstance<IPluginConfiguration>();

            var ItemCodeFrom = configuration.Get<string>(jobName + ":" + SettingMessages.ItemCodeFrom);
            var ItemCodeTo = configuration.Get<string>(jobName + ":" + SettingMessages.ItemCodeTo);
            var CostCategories = configuration.Get<List<string>>(jobName + ":" + SettingMessages.CostCategories);
            var Warehouses = configuration.Get<List<string>>(jobName + ":" + SettingMessages.Warehouses);
            // Missing list settings are treated like empty ones, so they fall through to the "read
            // all" fallbacks below.
            if (CostCategories == null)
                CostCategories = new List<string>();
            if (Warehouses == null)
                Warehouses = new List<string>();
            // A flag is true only when its stored text is "Yes" in any letter case; any other text
            // gives false.
            var IsOverStructureEnabled = configuration.Get<string>(jobName + ":" + SettingMessages.IsOverStructureEnabled).Equals("Yes", StringComparison.InvariantCultureIgnoreCase);
            var UseFinalGoodBatchSize = configuration.Get<string>(jobName + ":" + SettingMessages.UseFinalGoodBatchSize).Equals("Yes", StringComparison.InvariantCultureIgnoreCase);
            var UseOwnCoproductsCosts = configuration.Get<string>(jobName + ":" + SettingMessages.UseOwnCoproductsCosts).Equals("Yes", StringComparison.InvariantCultureIgnoreCase);
            var UseOwnScrapCosts = configuration.Get<string>(jobName + ":" + SettingMessages.UseOwnScrapCosts).Equals("Yes", StringComparison.InvariantCultureIgnoreCase);
            var RollOverCostCategoryFrom = configuration.Get<string>(jobName + ":" + SettingMessages.RollOverCostCategoryFrom);
            // The roll-over target category is fixed in code rather than read from configuration.
            var RollOverCostCategoryTo = "000";
            var RunRollOver = configuration.Get<string>(jobName + ":" + SettingMessages.RunRollOver).Equals("Yes", StringComparison.InvariantCultureIgnoreCase);
            var RollOverTheCostsOfResources = configuration.Get<string>(jobName + ":" + SettingMessages.RollOverTheCostsOfResources).Equals("Yes", StringComparison.InvariantCultureIgnoreCase);

            // A "*" entry anywhere in the list means all categories: the list is cleared, so the
            // next block refills it with every active cost category. For example, ["A","*"]
            // becomes the full active list, not "A" plus the rest.
            if (CostCategories != null)
                if (CostCategories.Any(p => p == "*"))
                {
                    CostCategories.Clear();
                }
            // If no active categories exist, the list stays empty, and RunRollUp then logs an
            // error and stops.
            if (!CostCategories.Any())
            {
                var costingBaseQueries = new CostingBaseQueries();
                var activeCostCategories = costingBaseQueries.GetActiveCostCategories(token);
                foreach (var activeCostCategory in activeCostCategories)
                    CostCategories.Add(activeCostCategory.Code);
            }

            // The same "*" rule applies to warehouses: any "*" entry clears the list so that every
            // warehouse is read below.
            if (Warehouses != null)
                if (Warehouses.Any(p => p == "*"))
                    Warehouses.Clear();
            if (!Warehouses.Any()) // Read all warehouses
            {   
                // Selects WhsCode from the OWHS table and walks the record set RecordCount times,
                // calling MoveNext after each row is read; the using block disposes the record set
                // afterwards.
                var queryManager = new QueryManager();
                queryManager.SimpleTableName = "OWHS";
                queryManager.SetSimpleResultFields("WhsCode");
                using (var wss = queryManager.ExecuteSimpleParameters(token))
                    for (int i = 0; i < wss.RecordCount; i++)
                    {
                        Warehouses.Add(wss.Fields.Get<string>("WhsCode"));
                        wss.MoveNext();
                    }
            }
            return new RollUpSettings(ItemCodeFrom, ItemCodeTo, CostCategories, Warehouses, IsOverStructureEnabled, UseFinalGoodBatchSize, UseOwnCoproductsCosts, UseOwnScrapCosts, RunRollOver, RollOverCostCategoryFrom, RollOverCostCategoryTo, RollOverTheCostsOfResources);
        }
        /// <summary>
        /// Does nothing when the session's company does not resolve to an IProcessForceCompany.
        /// Settings are read first, then both lists are checked before any costing work starts.
        /// </summary>
        internal static void RunRollUp(IContainer container, Session session, string jobName, Logger log)
        {

            var host = session.GetCompany<IProcessForceCompany>();
            if (host != null)
            {
                var rollUpSettings = GetRollUpSettings(container, jobName, session.Token);

                // Each empty-list case logs an error with the full settings and returns before the
                // roll-up is started.
                if (!rollUpSettings.CostCategories.Any())
                {
                    log.Error(string.Format("{0} -> List of Cost Categories is empty. {1} Configuration: {2}", jobName, Environment.NewLine, rollUpSettings));
                    return;
                }
                if (!rollUpSettings.Warehouses.Any())
                {
                    log.Error(string.Format("{0} -> List of Warehouses is empty. {1} Configuration: {2}", jobName, Environment.NewLine, rollUpSettings));
                    return;
                }

                // The roll-up receives the item range, categories, warehouses and the four
                // calculation flags; the roll-over fields are not passed here.
                var rollUpResult = host.RunRollUp(rollUpSettings.ItemCodeFrom, rollUpSettings.ItemCodeTo,
                                                    rollUpSettings.CostCategories, rollUpSettings.Warehouses, rollUpSettings.IsOverStructureEnabled,
                                                    rollUpSettings.UseFinalGoodBatchSize, rollUpSettings.UseOwnCoproductsCosts, rollUpSettings.UseOwnScrapCosts);

                ShowRollUpResult(log, jobName, rollUpSettings, rollUpResult);

                // Roll-over runs whenever its flag is set, whatever the roll-up result, copying
                // from the configured source category to the fixed target over the same item range
                // and warehouses.
                if (rollUpSettings.RunRollOver)
                {
                    var rollOverStatus = host.RunRollOver(rollUpSettings.ItemCodeFrom, rollUpSettings.ItemCodeTo,
                                                                rollUpSettings.RollOverCostCategoryFrom, rollUpSettings.RollOverCostCategoryTo,
                                                                rollUpSettings.Warehouses, rollUpSettings.RollOverTheCostsOfResources);
                    ShowRollOverResult(log, jobName, rollUpSettings, rollOverStatus);
                }
            }
        }

        /// <summary>
        /// Builds one log entry: each error in the result on its own line, labelled "Message" if it
        /// is a warning and "Error" otherwise, followed by the overall status and the settings. The
        /// entry is logged at Info on success and at Error otherwise, so warnings from a successful
        /// run appear at Info level.
        /// </summary>
        private static void ShowRollUpResult(Logger logger, string jobName, RollUpSettings rollUpSettings, Result result)
        {
            var messages = "";
            foreach (var error in result.Errors)
            {
                var errorType = error.IsWarning ? "Message" : "Error";
                messages += Environment.NewLine + " " + errorType + ": " + error.Message;
            }
            var resultMessage = result.Success ? "OK" : "Error";
            var logMessage = string.Format("{0} Roll-Up -> Result: {1} {2} {3} Configuration: {4}", jobName, resultMessage, messages, Environment.NewLine, rollUpSettings);

            if (result.Success)
                logger.Info(logMessage);
            else
                logger.Error(logMessage);
        }

        /// <summary>
        /// Status reads "OK" unless ErrorOccurred is set; the status's ErrorMessage is included
        /// either way, and the log level follows the same flag.
        /// </summary>
        private static void ShowRollOverResult(Logger logger, string jobName, RollUpSettings rollUpSettings, RollOverStatus rollOverStatus)
        {
            var result = rollOverStatus.ErrorOccurred ? "Error" : "OK";
            var logMessage = string.Format("{0} Roll-Over -> Result: {1} {2} {3} Configuration: {4}", jobName, result, rollOverStatus.ErrorMessage, Environment.NewLine, rollUpSettings);

            if (!rollOverStatus.ErrorOccurred)
                logger.Info(logMessage);
            else
                logger.Error(logMessage);
        }
    }
}
