/*
 * Runs batch- and BOM-related lookups against stored SQL text and returns each result as a
 * CTRecordset. Every method follows the same sequence: it creates its own QueryManager, loads the
 * query text by key from QueryResourceManager, binds named parameters, then calls Execute with the
 * caller's Token. No state is shared between calls.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Resources;
using System.Collections.Generic;

namespace CylaLia.Core2.Queries.SystemQueries
{
    internal partial class SystemQueries : ISystemQueries
    {
        public CTRecordset GetBranchesForBOMSBacflush(string Token, IList<string> bomcodes)
        {
            // A new manager per call keeps the command text and parameters of one query from
            // carrying into the next.
            QueryManager manager = new QueryManager();
            string resurce = QueryResourceManager.GetResurce("GetBranchesForBOMSBacflush");
            manager.CommandText = resurce;
            // The whole list is turned into one value by GenerateSqlInStatment and bound under the
            // single name "Codes", not as one parameter per code.
            manager.AddParameter("Codes", QueryManager.GenerateSqlInStatment(bomcodes));
            return manager.Execute(Token);
        }

        public CTRecordset GetAlreadyDefinedAdditionaBatchDetails(string Token, string ItemCode, int SysNumber)
        {
            QueryManager manager = new QueryManager();
            string resurce = QueryResourceManager.GetResurce("GetAlreadyDefinedAdditionaBatchDetails");
            manager.CommandText = resurce;
            manager.AddParameter("ItemCode", ItemCode);
            manager.AddParameter("SysNumber", SysNumber);
            return manager.Execute(Token);
        }

        public CTRecordset GetItemDetailsExistsForBatch(string Token, string ItemCode, int SysNumber)
        {
            QueryManager manager = new QueryManager();
            string resurce = QueryResourceManager.GetResurce("GetItemDetailsExistsForBatch");
            manager.CommandText = resurce;
            manager.AddParameter("ItemCode", ItemCode);
            // This query binds the batch number under the name "SysNum" rather than "SysNumber",
            // so the stored query text must use that name.
            manager.AddParameter("SysNum", SysNumber);
            return manager.Execute(Token);
        }

        public CTRecordset GetBatchTemplateDetails(string Token, string ItemCode)
        {
            QueryManager manager = new QueryManager();
            string resurce = QueryResourceManager.GetResurce("GetBatchTemplateDetails");
            manager.CommandText = resurce;
            manager.AddParameter("ItemCode", ItemCode);
            return manager.Execute(Token);
        }

        public CTRecordset GetBaseTypeForbatch(string Token, string ItemCoe, int SysNumber)
        {
            QueryManager manager = new QueryManager();
            string resurce = QueryResourceManager.GetResurce("GetBaseTypeForbatch");
            manager.CommandText = resurce;
            // The parameter name stays "ItemCode" even though the method argument is spelled
            // ItemCoe.
            manager.AddParameter("ItemCode", ItemCoe);
            manager.AddParameter("SysNumber", SysNumber);
            return manager.Execute(Token);
        }
    }
}
