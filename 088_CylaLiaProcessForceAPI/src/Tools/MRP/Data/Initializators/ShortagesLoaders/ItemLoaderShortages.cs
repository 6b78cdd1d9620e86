/*
 * Loads the item rows used for MRP shortage calculation. LoadData runs a query keyed by the
 * scenario token, wraps each row in an ItemMasterDataInfo and stores the list in a cache object
 * tagged with DocType. Transform then returns that cached list as is.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Implementations;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.ShortagesLoaders
{
    [Log]
    public class ItemLoaderShortages : BaseLoader<List<ItemMasterDataInfo>>
    {
        public ItemLoaderShortages(MRPManager manager) : base(manager)
        {
        }

        /// <summary>
        /// This name is passed to the LoaderCachedData built in LoadData.
        /// </summary>
        public override string DocType => "ShortagesItems";

        private List<ItemMasterDataInfo> GetItemSettings(IScenario scenario)
        {
            CTRecordset rscInfo = null;
            try
            {
                var mrpData = new List<ItemMasterDataInfo>();
                rscInfo = Query.MRPQueries.GetItemsForShortages(scenario.Token);
                // Runs RecordCount times, reading the current row before MoveNext advances, so an
                // empty result yields an empty list.
                for (var i = 0; i < rscInfo.RecordCount; i++)
                {
                    mrpData.Add(new ItemMasterDataInfo(rscInfo.Fields));
                    rscInfo.MoveNext();
                }


                return mrpData;
            }
            finally
            {
                // Releases the recordset whether the loop finishes or throws.
                rscInfo.Dispose();
            }
        }

        public override LoaderCachedData<List<ItemMasterDataInfo>> LoadData(IScenario configuration)
        {
            return new LoaderCachedData<List<ItemMasterDataInfo>>(DocType) {Value = GetItemSettings(configuration)};
        }

        public override List<ItemMasterDataInfo> Transform(IScenario configuration, LoaderCachedData<List<ItemMasterDataInfo>> cache)
        {
            // No conversion happens here, so callers get the same list reference held by the
            // cache.
            return cache.Value;
        }
    }
}
