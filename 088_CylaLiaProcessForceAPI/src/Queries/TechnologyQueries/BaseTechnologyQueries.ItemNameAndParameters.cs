/*
 * Fetches item data through QueryManager, passing a token to each query. GetItemName checks a
 * per-token TechnologyQueriesStore first and stores what it finds there. The other two methods run
 * named query resources directly.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries.TechnologyQueries.CechedQuery;
using CylaLia.ProcessForce.API.Resources.Technology;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    public partial class BaseTechnologyQueries
    {
        public string GetItemName(string Token, string ItemCode)
        {
            StructureMap.IContainer container = null;
            string ItemName = string.Empty;
            // A null or empty code skips both the cache and the query, and the method returns the
            // empty string.
            if (!string.IsNullOrEmpty(ItemCode))
            {
                container = GetContainer(Token);
                // Without a container for the token, nothing is read from or written to the cache,
                // so every call queries the database.
                if (container != null)
                {
                    string cachedItemName = container.GetInstance<TechnologyQueriesStore>().GetItemName(ItemCode);
                    // Only null counts as a miss, so an empty name stored earlier is returned
                    // without running a new query.
                    if (cachedItemName != null)
                        return cachedItemName;
                }

                ItemName = string.Empty;
                QueryManager oQueryManager = new QueryManager();
                oQueryManager.SimpleTableName = "OITM";
                oQueryManager.SetSimpleResultFields("ItemName");
                oQueryManager.SetSimpleWhereFields("ItemCode");
                CTRecordset oRecordset = oQueryManager.ExecuteSimpleParameters(Token, ItemCode);
                using (oRecordset)
                {
                    // With no matching row the name stays empty; otherwise it is taken from the
                    // first column of the first row.
                    if (oRecordset.RecordCount > 0)
                    {
                        ItemName = oRecordset.Fields.Item(0).Value;
                    }
                }
                if (container !=null)
                {
                    // The name is stored whether or not it is empty, for later calls with the same
                    // token.
                    container.GetInstance<TechnologyQueriesStore>().SetItemName(ItemCode, ItemName);
                }
            }
            return ItemName;
        }

        public CTRecordset GetItemParameters(string Token, string itemCode, string revisionCode)
        {
            QueryManager oQueryManager = new QueryManager();
            oQueryManager.CommandText = QueryResourceManager.GetResurce(@"GetItemParameters");
            oQueryManager.AddParameter("ItemCode", itemCode);
            oQueryManager.AddParameter("RevisionCode", revisionCode);
            // The recordset is returned still open, so the caller holds it.
            return oQueryManager.Execute(Token);
        }

        public List<string> GetCodesForObsoleteBoms(string Token)
        {
            QueryManager oQueryManager = new QueryManager();
            oQueryManager.CommandText = QueryResourceManager.GetResurce(@"GetCodesForObsoleteBoms");
            List<string> bomCodes = new List<string>();

            using (CTRecordset oRecordset = oQueryManager.Execute(Token))
            {
                // RecordCount bounds the loop, and each row's first column is read before MoveNext
                // advances.
                for (int i = 0; i < oRecordset.RecordCount; i++)
                {
                    bomCodes.Add(oRecordset.Fields.Item(0).Value);
                    oRecordset.MoveNext();
                }
            }
            return bomCodes;
        }

        private Dictionary<string, StructureMap.IContainer> _containerCache = new Dictionary<string, StructureMap.IContainer>();
    }
}
