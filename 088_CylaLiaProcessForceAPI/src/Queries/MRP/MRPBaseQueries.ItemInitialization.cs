/*
 * Each method fetches one stored query text from QueryResourceManager, binds its named parameters
 * and runs it with the caller's token, returning the CTRecordset unchanged. The methods share no
 * state: each builds its own QueryManager, so they can be called in any order.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Resources.MRP;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.MRP
{
    public partial class MRPBaseQueries : IMRPQueries
    {
        [Log]
        public CTRecordset CheckProductTree(string token, string itemCode)
        {
            // The resource key is nameof(this.CheckProductTree), so renaming this method changes
            // which stored text is loaded, and the resource would have to be renamed with it.
            var queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce(nameof(this.CheckProductTree))
            };

            queryManager.AddParameter("ItemCode", itemCode);

            return queryManager.Execute(token);
        }

        [Log]
        public CTRecordset GetProductionOrderDocumentId(string token, int manOrderId)
        {
            var queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce(nameof(this.GetProductionOrderDocumentId))
            };

            queryManager.AddParameter("ManOrderId", manOrderId);

            return queryManager.Execute(token);
        }

        [Log]
        public CTRecordset GetWarehouseLocationName(string token, string WhsCode)
        {
            var queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce(nameof(this.GetWarehouseLocationName))
            };

            queryManager.AddParameter("WhsCode", WhsCode);

            return queryManager.Execute(token);
        }

        [Log]
        public CTRecordset InitializeItems(string Token)
        {
            // No parameter is bound here, so the stored text runs exactly as loaded.
            return new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce(nameof(this.InitializeItems))
            }.Execute(Token);
        }

        [Log]
        public CTRecordset CoproductsBOMList(string Token)
        {
            return new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce(nameof(this.CoproductsBOMList))
            }.Execute(Token);
        }

        [Log]
        public CTRecordset InitializeItemsByCompany(string Token, bool includerevisions, string scenarioCode)
        {
            // The flag picks one of two resource keys: true loads "ItemsByCmpanyCode" and false
            // loads "ItemsByCmpanyCodeNoRev".
            var queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce(includerevisions ? "ItemsByCmpanyCode" : "ItemsByCmpanyCodeNoRev")
            };

            // Whichever text was chosen, scenarioCode is bound under the name "Code".
            queryManager.AddParameter("Code", scenarioCode);

            return queryManager.Execute(Token);
        }
    }
}
