/*
 * Loads item master data for an MRP scenario from a query and wraps each row as an
 * ItemMasterDataInfo. LoadData runs GetItemSettings and stores the list in a cache entry keyed by
 * DocType, and Transform returns that cached list unchanged. When the scenario is not in
 * by-company mode, rows whose warehouse is not enabled in the scenario are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Implementations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    public class ItemLoader : BaseLoader<List<ItemMasterDataInfo>>
    {
        public ItemLoader(MRPManager manager) : base(manager)
        {
        }

        public override string DocType => "Items";
        
        public List<ItemMasterDataInfo> GetItemSettings(IScenario scenario)
        {
            using (CylaLia.Core.DI.Database.CTRecordset recordSet = Query.MRPQueries.GetMRPItems(scenario.Token, MrpManager._GUID))
            {
                List<ItemMasterDataInfo> result = new List<ItemMasterDataInfo>();
                // Both branches call MoveNext before the next pass, so each row is read once;
                // skipping it in the filter branch would re-read the same row.
                for (int i = 0; i < recordSet.RecordCount; i++)
                {
                    if (scenario.U_MRPMode != MRPMode.ByCompany)
                    {
                        if(!IsEnabledWhs(recordSet.Fields.Item("U_WhsCode").Value, scenario))
                        {
                            recordSet.MoveNext();
                            continue;
                        }
                    }
                    // The scenario's all-items and include-revision Yes/No flags become booleans
                    // and are passed along with its warehouse list.
                    result.Add(new ItemMasterDataInfo(recordSet.Fields, scenario.U_AllItems == YesNoType.Yes, scenario.U_IncludeRevision == YesNoType.Yes, scenario.Warehouses));
                    recordSet.MoveNext();
                }

                return result;
            }
        }
        
        /// <summary>
        /// A match ignores case, so "wh01" matches "WH01". A matched warehouse counts as enabled if
        /// inventory, supply or demand is Yes. An empty code, a null scenario or an unknown
        /// warehouse gives false.
        /// </summary>
        private bool IsEnabledWhs(string whsCode, IScenario scenario)
        {
            if (string.IsNullOrEmpty(whsCode) || scenario == null)
                return false;
            if (scenario.Warehouses.Any(
                w => w.U_WhsCode.Equals(whsCode, StringComparison.InvariantCultureIgnoreCase)))
            {
                IScenarioWhsInfo whsInfo = scenario.Warehouses.First(w =>
                    w.U_WhsCode.Equals(whsCode, StringComparison.InvariantCultureIgnoreCase));
                return whsInfo.U_InclInventory == YesNoType.Yes || whsInfo.U_Supply == YesNoType.Yes || whsInfo.U_Demand == YesNoType.Yes;
            }
            return false;
        }
        
        public override LoaderCachedData<List<ItemMasterDataInfo>> LoadData(IScenario configuration)
        {
            LoaderCachedData<List<ItemMasterDataInfo>> result = new LoaderCachedData<List<ItemMasterDataInfo>>(this.DocType) { Value = GetItemSettings(configuration) };
            return result;
        }

        public override List<ItemMasterDataInfo> Transform(IScenario configuration, LoaderCachedData<List<ItemMasterDataInfo>> cache)
        {
            // Returns the same list instance the cache holds, with no further filtering.
            return cache.Value;
        }
    }
}
