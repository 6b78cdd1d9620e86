/*
 * Builds and runs the SQL queries a costing roll-up reads from a table of all items. Most methods
 * format a resource-held query template with the table name, and sometimes a cost-category string,
 * then attach the caller's connection and run it with the token, returning a CTRecordset.
 * GetBomCodesForRollUp writes its query inline instead. The last method runs an update whose
 * values are bound as parameters, and returns nothing.
 */
using CylaLia.Core;
using CylaLia.Core.DI.Database;
using System;
using System.Data.Common;
using System.Linq;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    [Log]
    public partial class CostingBaseQueries
    {
        public CTRecordset GetAllRscNames(string token, string allItemsTableName, DbConnection connection)
        {
            QueryManager qm = new QueryManager();
            qm.SetConnection(connection);
            // The table name fills placeholder {0} of the stored template as plain text.
            qm.CommandText = string.Format(Resources.Costing.QueryResourceManager.GetResurce("GetAllRscNames"), allItemsTableName);
            return qm.Execute(token);

        }

        public CTRecordset GetBomCodesForRollUp(string token, string allItemsTableName, DbConnection connection)
        {
            QueryManager qm = new QueryManager();
            // Embedded double quotes are doubled so the name stays one quoted identifier; for
            // example a"b becomes "a""b".
            qm.CommandText = string.Format("select * from \"{0}\" where \"BomCode\" is not null", allItemsTableName?.Replace("\"", "\"\""));
            qm.SetConnection(connection);

            return qm.Execute(token);
        }
        public CTRecordset GetITC5ForRollUp(string token, string allItemsTableName, string costCategoriesString, DbConnection connection)
        {
            QueryManager qm = new QueryManager();
            // The cost-category string fills {1} as given; it is not escaped.
            qm.CommandText = string.Format(Resources.Costing.QueryResourceManager.GetResurce("GetITC5ForRollUp"), allItemsTableName, costCategoriesString);
            qm.SetConnection(connection);

            return qm.Execute(token);
        }
        public CTRecordset GetCostingCoproductScrapsData(string token, string allItemsTableName, string costCategoriesString, DbConnection connection)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = string.Format(Resources.Costing.QueryResourceManager.GetResurce("GetRollupCoproductScrapData"), allItemsTableName, costCategoriesString);
            qm.SetConnection(connection);

            return qm.Execute(token);
        }
        public void UpdateStandardPriceInItemCosting(string token, int docEntry, string itemCode, int userSign)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = Resources.Costing.QueryResourceManager.GetResurce("UpdateStandardPriceInItemCosting");
            // The values are bound as named parameters, not formatted into the query text, and the
            // result of Execute is discarded.
            qm.AddParameter("DocEntry", docEntry);
            qm.AddParameter("ItemCode", itemCode);
            qm.AddParameter("UserSign", userSign);
            qm.Execute(token);
        }
    }
}
