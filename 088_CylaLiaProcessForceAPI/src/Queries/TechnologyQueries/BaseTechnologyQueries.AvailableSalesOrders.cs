/*
 * Builds SQL for finding sales orders by item codes or by MOR document entries, and resolves the
 * default scheduling direction. Three methods only return prepared SQL text for a caller to run,
 * while the item-code lookup for MOR entries runs at once under the given token. The scheduling
 * method checks a per-token container store first and writes the value it queries back there.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Queries.TechnologyQueries.CechedQuery;
using CylaLia.ProcessForce.API.Resources.Technology;
using StructureMap;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    public partial class BaseTechnologyQueries
    {
        public string GetAvailableSalesOrdersFromMor(List<string> itemCodes)
        {
            var sql = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetAvailableSalesOrdersFromMor")
            };
            // The list is expanded into an IN-clause fragment before substitution, and the method
            // hands back SQL text, not results.
            sql.AddParameter("ItemCodes", QueryManager.GenerateSqlInStatment(itemCodes));
            return sql.GetPreparedSQL();
        }

        public string GetAvailableSalesOrdersForMORs(List<int> morDocEntryList)
        {
            var sql = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetAvailableSalesOrdersForMORs")
            };
            sql.AddParameter("MorDocEntrys", QueryManager.GenerateSqlInStatment(morDocEntryList));
            return sql.GetPreparedSQL();
        }

        public CTRecordset GetItemCodesForSalesOrdersForMORs(string Token, List<int> morDocEntryList)
        {
            var sql = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetItemCodesForSalesOrdersForMORs")
            };
            sql.AddParameter("MorDocEntrys", QueryManager.GenerateSqlInStatment(morDocEntryList));
            // Unlike its neighbours, this method executes the query under the token and returns
            // the recordset itself.
            return sql.Execute(Token);
        }

        public string GetAvailableSalesOrders(List<string> itemCodes)
        {
            var sql = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetAvailableSalesOrders")
            };
            sql.AddParameter("ItemCodes", QueryManager.GenerateSqlInStatment(itemCodes));
            return sql.GetPreparedSQL();
        }

        public PF_MORSchedulingMthd GetSchedulingMethod(string Token)
        {
            var container = GetContainer(Token);

            if (container != null)
            {
                var schedulingMethod = container.GetInstance<TechnologyQueriesStore>().GetSchedulingMethod();
                // A stored value skips the database lookup, while a missing container or an empty
                // store falls through to the query.
                if (schedulingMethod.HasValue)
                {
                    return schedulingMethod.Value;
                }
            }

            // Only a config value of F, in any letter case, gives Forward, and any other value
            // gives Backward.
            var result = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_DflSchMtd").Equals("F", StringComparison.InvariantCultureIgnoreCase) ? PF_MORSchedulingMthd.Forward : PF_MORSchedulingMthd.Backward;

            if (container != null)
            {
                // Storing the result lets later calls for the same token skip the query.
                container.GetInstance<TechnologyQueriesStore>().SetSchedulingMethod(result);
            }

            return result;
        }
    }
}
