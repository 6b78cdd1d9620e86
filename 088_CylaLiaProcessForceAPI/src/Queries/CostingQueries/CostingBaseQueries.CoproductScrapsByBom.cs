/*
 * Runs the coproduct and scrap costing query for one bill of materials. The SQL text comes from
 * the query resource manager keyed by this method's name, the BOM code is bound as the Code
 * parameter, and the query executes under the caller's token.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using CylaLia.ProcessForce.API.Resources.Costing;
using static CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.ItemCostingHelper;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using StructureMap;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
        private Dictionary<string, IContainer> _containerCache = new Dictionary<string, IContainer>();

        public CTRecordset GetCostingCoproductScrapsData(string token, string bomCode)
        {
            var getCostingCoproductScrapsDataQuery = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce(nameof(GetCostingCoproductScrapsData))
            };
            getCostingCoproductScrapsDataQuery.AddParameter("Code", bomCode);
            return getCostingCoproductScrapsDataQuery.Execute(token);
        }
    }
}
