/*
 * Runs the database steps for restoring item details: each method loads a named SQL template from
 * the query resources, fills it in, and executes it through a new QueryManager under the caller's
 * token. Old data is removed from a named table, items to restore are read (all, or one by code),
 * and branches are read for a list of BOM codes in two variants.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {
        public void RestoreItemDetailsRemoveOldData(string token, string tableName)
        {
            #region Creating query
            var queryManager = new QueryManager();
            // string.Format places the table name into the template's {0} placeholder; stray
            // braces in the template would make it throw.
            queryManager.CommandText =
                string.Format(Resources.System.QueryResourceManager.GetResurce("RestoreItemDetailsRemoveOldData"), tableName);
            #endregion

            // The returned recordset is dropped, since only the command's effect is needed.
            queryManager.Execute(token);
        }

        public CTRecordset GetItemsToRestoreItemDetails(string Token)
        {
            #region Creating query
            var queryManager = new QueryManager();
            queryManager.CommandText = Resources.System.QueryResourceManager.GetResurce("GetItemsToRestoreItemDetails");
            #endregion

            return queryManager.Execute(Token);
        }

        public CTRecordset GetItemsToRestoreItemDetails(string Token, string ItemCode)
        {
            #region Creating query
            var queryManager = new QueryManager();
            // Reads a separate template from the overload above, filtered by the ItemCode
            // parameter.
            queryManager.CommandText = Resources.System.QueryResourceManager.GetResurce("GetItemToRestoreItemDetails");
            queryManager.AddParameter("ItemCode", ItemCode);
            #endregion

            return queryManager.Execute(Token);
        }

        public CTRecordset GetBranchesForBOMS(string Token, IList<string> bomcodes)
        {
            #region Creating query
            var queryManager = new QueryManager();
            string query;
            query = Resources.System.QueryResourceManager.GetResurce("GetBranchesForBOMS");

            queryManager.CommandText = query;
            // GenerateSqlInStatment turns the whole list into one value bound as Codes.
            queryManager.AddParameter("Codes", QueryManager.GenerateSqlInStatment(bomcodes));
            #endregion

            return queryManager.Execute(Token);
        }

        public CTRecordset GetBranchesForBOMSBacflush(string Token, IList<string> bomcodes)
        {
            #region Creating query
            var queryManager = new QueryManager();
            string query;
            // Same flow as GetBranchesForBOMS; only the template key differs.
            query = Resources.System.QueryResourceManager.GetResurce("GetBranchesForBOMSBacflush");

            queryManager.CommandText = query;
            queryManager.AddParameter("Codes", QueryManager.GenerateSqlInStatment(bomcodes));
            #endregion

            return queryManager.Execute(Token);
        }
    }
}
