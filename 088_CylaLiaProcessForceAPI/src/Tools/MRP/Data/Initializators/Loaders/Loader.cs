/*
 * Two MRP loaders that share a load-then-transform pair: LoadData builds a LoaderCachedData keyed
 * by DocType, and Transform hands back that cache's Value unchanged. The configuration loader
 * fills forecast settings from the OADM table using the scenario's token, while the recurring
 * sales loader returns an empty document cache.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Documents.MRP;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    public class MRPConfigurationLoader : BaseLoader<MRPConfigData>
    {
        public MRPConfigurationLoader(MRPManager manager) : base(manager)
        {
        }

        public override string DocType => "MRPConfiguration";

        /// <summary>
        /// A new MRPConfigData is built on every call, and only its forecast fields are set here.
        /// </summary>
        public override LoaderCachedData<MRPConfigData> LoadData(IScenario configuration)
        {
            var config = new MRPConfigData();
            LoadForecastSettings(ref config, configuration.Token);
            return new LoaderCachedData<MRPConfigData>(DocType) { Value = config };
        }

        public override MRPConfigData Transform(IScenario configuration, LoaderCachedData<MRPConfigData> cache)
        {
            // Nothing is reshaped, so callers get exactly what LoadData read.
            return cache.Value;
        }

        private void LoadForecastSettings(ref MRPConfigData configurationData, string token)
        {
            var qManager = new QueryManager();
            // These names must match the Fields.Item lookups below, or reading the record fails.
            qManager.SetSimpleResultFields(new string[] { "DaysBack", "DaysFwrd", "ConsumeMtd" });
            qManager.SimpleTableName = "OADM";
            using (var rec = qManager.ExecuteSimpleParameters(token))
            {
                // The casts expect integer column values; a null or non-integer value throws
                // instead of defaulting.
                configurationData.DaysBackward = (int) rec.Fields.Item("DaysBack").Value;
                configurationData.DaysForward = (int) rec.Fields.Item("DaysFwrd").Value;
                // Only "B" in any case, such as "b", sets true; any other code, such as "F", gives
                // false.
                configurationData.IsBackwardForward = rec.Fields.Item("ConsumeMtd").Value.Equals("B", StringComparison.InvariantCultureIgnoreCase);
            }
        }
    }

    public class RecurringSalesTransactionsLoader : BaseLoader<List<IDoc>>, IBaseLoader
    {
        public RecurringSalesTransactionsLoader(MRPManager manager) : base(manager)
        {
        }

        public override string DocType => "RSA";

        /// <summary>
        /// No recurring sales transaction is read: the queries hold none (IMRPQueries has no
        /// loader for them), so the cache stays empty.
        /// </summary>
        public override LoaderCachedData<List<IDoc>> LoadData(IScenario configuration)
        {
            return new BaseDocumentCache(DocType);
        }

        public override List<IDoc> Transform(IScenario configuration, LoaderCachedData<List<IDoc>> cache)
        {
            return cache.Value;
        }
    }
}
