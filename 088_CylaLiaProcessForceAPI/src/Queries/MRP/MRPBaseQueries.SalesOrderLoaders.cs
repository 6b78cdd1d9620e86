/*
 * Each method looks up a named SQL text with QueryResourceManager.GetResurce, binds its arguments
 * to a QueryManager, runs it with the caller's token and returns the CTRecordset. The sales order
 * and purchase request loaders choose between a scenario query and a shortage query, depending on
 * whether a scenario code is given.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.MRP;

namespace CylaLia.ProcessForce.API.Queries.MRP
{
    public partial class MRPBaseQueries : IMRPQueries
    {
        public CTRecordset InitializeItemsByWhs(string Token, bool includerevisions, string scenarioCode)
        {
            // The includerevisions flag only picks which resource text runs. Both variants get the
            // scenario code bound as "Code".
            var quryManager = new QueryManager() { CommandText = QueryResourceManager.GetResurce(includerevisions ? "ItemsByWhsCode" : "ItemsByWhsNoRev") };
            quryManager.AddParameter("Code", scenarioCode);
            return quryManager.Execute(Token);
        }

        public CTRecordset BaseSalesOrderLoader(string Token, bool includerevisions, string scenarioCode, string GUID)
        {
            var quryManager = new QueryManager();
            // A null or empty scenario code switches to the shortage query, which binds no
            // parameters, so GUID is ignored in that case. This is the same text that
            // BaseSalesOrderLoaderForShortage runs.
            if (!string.IsNullOrEmpty(scenarioCode))
            {
                quryManager.CommandText = QueryResourceManager.GetResurce("BaseSalesOrderLoader");
                quryManager.AddParameter("Code", scenarioCode);
                quryManager.AddParameter("GUID", GUID);
            }
            else
                quryManager.CommandText = QueryResourceManager.GetResurce("BaseSalesOrderLoaderForShortage");
            return quryManager.Execute(Token);
        }

        public CTRecordset BaseSalesOrderLoaderForShortage(string Token)
        {
            var quryManager = new QueryManager() { CommandText = QueryResourceManager.GetResurce("BaseSalesOrderLoaderForShortage") };
            return quryManager.Execute(Token);
        }

        public CTRecordset BaseSalesOrderLoader(string Token, bool allItems, bool AllWhs,
            bool AllDocuments, System.Collections.Generic.IEnumerable<string> items,
            System.Collections.Generic.IEnumerable<string> whss, System.Collections.Generic.IEnumerable<int> docs)
        {

            var quryManager = new QueryManager() { CommandText = QueryResourceManager.GetResurce("BaseSalesOrderLoaderExt") };
            // The three flags are bound as the strings "1" or "0", not as booleans. For example,
            // allItems = true binds "AllItems" to "1".
            quryManager.AddParameter("AllItems", allItems ? "1" : "0");
            quryManager.AddParameter("AllWhs", AllWhs ? "1" : "0");
            quryManager.AddParameter("allDocumens", AllDocuments ? "1" : "0");
            // Each collection is turned into text by GenerateSqlInStatment and bound as a single
            // parameter value, alongside its matching All flag.
            quryManager.AddParameter("ItemCodes", QueryManager.GenerateSqlInStatment<string>(items));
            quryManager.AddParameter("SupplyWhs", QueryManager.GenerateSqlInStatment<string>(whss));
            quryManager.AddParameter("DocEntrys", QueryManager.GenerateSqlInStatment<int>(docs));

            return quryManager.Execute(Token);
        }

        public CTRecordset PurchaseRequestLoader(string Token, string ScenarioCode, string GUID)
        {
            var quryManager = new QueryManager();
            // This uses the same switch as BaseSalesOrderLoader: a scenario code and GUID select
            // the scenario query, and otherwise the shortage variant runs without parameters.
            if (!string.IsNullOrEmpty(ScenarioCode))
            {
                quryManager.CommandText = QueryResourceManager.GetResurce("PurchaseReqLoader");
                quryManager.AddParameter("Code", ScenarioCode);
                quryManager.AddParameter("GUID", GUID);
            }
            else
                quryManager.CommandText = QueryResourceManager.GetResurce("PurchaseReqLoaderShortages");
            var rechCordSEt = quryManager.Execute(Token);

            return rechCordSEt;
        }

    }
}
