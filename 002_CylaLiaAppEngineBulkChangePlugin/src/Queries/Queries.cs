/*
 * Runs the plugin's database queries. Each method loads SQL text by name through
 * QueriesResourceManager, which picks the resource set for the current database type. It then
 * binds named parameters to a QueryManager and executes it with the caller's token, returning the
 * raw recordset. The query texts are kept in the resources, not in this class.
 */
using System.Collections.Generic;
using CylaLia.Core2.DI.Database;
using CylaLia.AppEngine.BulkChangePlugin.Resources;

namespace CylaLia.AppEngine.BulkChangePlugin.Queries
{
    /// <summary>
    /// All database specific quries goes here
    /// This class will be inherited by derived classes
    /// eg: QueriesMSSQL and QueriesHANA
    /// </summary>
    public class Queries : IQueries
    {
        public CTRecordset GetMORDocEntriesForBOMCodeAndStatuses(string Token, string BOMCode, List<string> MORStatuses)
        {
            // An empty status list gets a placeholder entry so the generated IN list is never
            // empty; the caller's own list gains this entry.
            if(MORStatuses.Count == 0)
            {
                MORStatuses.Add("NotExistingStatus");
            }

            QueryManager qm = new QueryManager
            {
                CommandText = QueriesResourceManager.GetResurce("GetMORDocEntriesForBOMCodeAndStatuses")
            };

            qm.AddParameter("BOMCode", BOMCode);
            // The whole status list becomes IN-list text through GenerateSqlInStatment and is
            // passed as a single parameter.
            qm.AddParameter("Statuses", QueryManager.GenerateSqlInStatment(MORStatuses));
            return qm.Execute(Token);
        }

        public CTRecordset GetAdvancedRelationsForMORs(string Token, int MORDocEntry)
        {
            QueryManager qm = new QueryManager
            {
                CommandText = QueriesResourceManager.GetResurce("GetAdvancedRelationsForMORs")
            };

            qm.AddParameter("MORDocEntry", MORDocEntry);
            return qm.Execute(Token);
        }

        public CTRecordset GetSimpleRelationsForMORs(string Token, int MORDocEntry)
        {
            QueryManager qm = new QueryManager
            {
                CommandText = QueriesResourceManager.GetResurce("GetSimpleRelationsForMORs")
            };

            qm.AddParameter("MORDocEntry", MORDocEntry);
            return qm.Execute(Token);
        }

        public CTRecordset GetUpdateUserSignForBOM(string Token, string ItemCode, string Revision)
        {
            QueryManager qm = new QueryManager
            {
                CommandText = QueriesResourceManager.GetResurce("GetUpdateUserSignForBOM")
            };

            qm.AddParameter("ItemCode", ItemCode);
            qm.AddParameter("Revision", Revision);
            return qm.Execute(Token);
        }
    }
}
