/*
 * Looks up the default priority, an item's lead time for a revision, and an item's inventory unit
 * of measure. Each method first asks a TechnologyQueriesStore taken from the container that
 * GetContainer resolves for the token, and treats a null answer as a cache miss. On a miss, or
 * when there is no container, it queries the database through QueryManager. When a container
 * exists, the value it works out is written back into the store, including the fallback values 0
 * and the empty string.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries.TechnologyQueries.CechedQuery;
using PostSharp.Patterns.Diagnostics;
using StructureMap;

namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    public partial class BaseTechnologyQueries
    {
        [Log(AttributePriority = -1)]
        public int GetDefaultPriority(string token)
        {
            int? result;
            IContainer container = this.GetContainer(token);

            if (container != null)
            {
                // A null here means the store holds no priority yet, so control falls through to
                // the config table query.
                result = container.GetInstance<TechnologyQueriesStore>().GetDefaultPriority();

                if (result != null)
                {
                    return result.Value;
                }
            }

            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "@CT_PF_CONFIG";
            queryManager.SetSimpleResultFields(new string[] { "U_DfltPrty" });

            using (var recordset = queryManager.ExecuteSimpleParameters(token, new object[] { }))
            {
                // The first field of the current row is read as text and parsed, so a non-numeric
                // value makes int.Parse throw before anything is cached.
                dynamic res = int.Parse(recordset.Fields.Item(0).Value.ToString());

                if (container != null)
                {
                    TechnologyQueriesStore store = container.GetInstance<TechnologyQueriesStore>();
                    // Storing the parsed value lets later calls with a container return early from
                    // the store instead of re-querying the config table.
                    store.SetDefaultPriority(res);
                }

                return res;
            }
        }

        [Log(AttributePriority = -1)]
        public int GetItemLeadTime(string Token, string ItemCode, string Revision)
        {
            int? result;
            IContainer container = this.GetContainer(Token);

            if (container != null)
            {
                result = container
                    .GetInstance<TechnologyQueriesStore>()
                    .GetItemLeadTime(ItemCode, Revision);

                if (result != null)
                {
                    return result.Value;
                }
            }

            int? itmLeadTime = null;
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "@CT_PF_IDT1";
            queryManager.SetSimpleResultFields(new string[] { "U_LeadTime" });
            // The where fields pair by position with the parameters passed below: U_ParentItemCode
            // gets ItemCode, U_Code gets Revision, and U_PlanningMethod gets "M".
            queryManager.SetSimpleWhereFields(new string[] { "U_ParentItemCode", "U_Code", "U_PlanningMethod" });

            using (var recordset = queryManager.ExecuteSimpleParameters(Token, new object[] { ItemCode, Revision, "M" }))
            {
                if (recordset.RecordCount > 0)
                {
                    // Only the first row's U_LeadTime is taken, and only when at least one row
                    // matched.
                    itmLeadTime = recordset.Fields.Item("U_LeadTime").Value;
                }
            }

            // The item master OITM is queried only when the revision-specific table gave no lead
            // time, matching ItemCode with PlaningSys set to "M".
            if (!itmLeadTime.HasValue)
            {
                queryManager = new QueryManager();
                queryManager.SimpleTableName = "OITM";
                queryManager.SetSimpleResultFields(new string[] { "LeadTime" });
                queryManager.SetSimpleWhereFields(new string[] { "ItemCode", "PlaningSys" });
                using (var recordset = queryManager.ExecuteSimpleParameters(Token, new object[] { ItemCode, "M" }))
                {
                    if (recordset.RecordCount > 0)
                    {
                        itmLeadTime = recordset.Fields.Item("LeadTime").Value;
                    }
                }
            }

            // If neither query found a row, the result is 0. For example, an item with no matching
            // rows in either table yields 0, and that 0 is then cached like a real lead time.
            int res = itmLeadTime.HasValue ? itmLeadTime.Value : 0;

            if (container != null)
            {
                container
                    .GetInstance<TechnologyQueriesStore>()
                    .SetItemLeadTime(ItemCode, Revision, res);
            }

            return res;
        }

        [Log(AttributePriority = -1)]
        public string GetItemUnitOfMeasurment(string Token, string ItemCode)
        {
            // A blank or whitespace item code returns the empty string without touching the store
            // or the database.
            if (string.IsNullOrWhiteSpace(ItemCode))
                return string.Empty;

            string result = null;
            IContainer container = this.GetContainer(Token);

            if (container != null)
            {
                result = container
                    .GetInstance<TechnologyQueriesStore>()
                    .GetItemUoM(ItemCode);

                if (result != null)
                {
                    return result;
                }
            }

            // The empty string is the result when OITM has no row for the item.
            string res = string.Empty;
            QueryManager queryManager = new QueryManager();

            queryManager.SimpleTableName = "OITM";
            queryManager.SetSimpleResultFields(new string[] { "InvntryUom" });
            queryManager.SetSimpleWhereFields(new string[] { "ItemCode" });

            using (var recordset = queryManager.ExecuteSimpleParameters(Token, new object[] { ItemCode }))
            {
                if (recordset.RecordCount > 0)
                {
                    res = recordset.Fields.Item(0).Value;
                }
            }

            // The value is stored even when it is the empty string, so an unknown item's result is
            // cached as well.
            if (container != null)
            {
                container
                   .GetInstance<TechnologyQueriesStore>()
                   .SetItemUoM(ItemCode, res);
            }

            return res;
        }
    }
}
