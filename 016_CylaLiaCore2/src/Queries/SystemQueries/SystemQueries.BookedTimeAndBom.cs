/*
 * Each method runs one stored SQL query. It creates a new QueryManager, loads the SQL text from
 * the resource manager under a key equal to the method's own name, binds any named parameters, and
 * executes with the caller's token. The resulting CTRecordset goes straight back to the caller.
 * The methods keep no shared state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;

using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Resources;

namespace CylaLia.Core2.Queries.SystemQueries
{
    internal partial class SystemQueries : ISystemQueries
    {
        /// <summary>
        /// Replikuje szczegóły partii
        /// </summary>
        /// <param name="Token">tocken</param>
        /// <returns>Recordset</returns>
        public CTRecordset ReplicateBatchDetails(string Token)
        {
            QueryManager qm = new QueryManager();
            // No parameters are bound before this query runs. If the resource key is renamed, the
            // lookup here must be changed to match.
            string query = QueryResourceManager.GetResurce("ReplicateBatchDetails");
            qm.CommandText = query;
            return qm.Execute(Token);
        }

        /// <summary>
        /// Pobiera pierwszą recepturę do otwarcia dla podanego produktu
        /// </summary>
        /// <param name="Token">tocken</param>
        /// <param name="ItemCode">ItemCode</param>
        /// <returns>Recordset</returns>
        public CTRecordset GetFirstBOMToOpen(string Token, string ItemCode)
        {
            QueryManager qm = new QueryManager();
            string query = QueryResourceManager.GetResurce("GetFirstBOMToOpen");
            qm.CommandText = query;
            qm.AddParameter("ItemCode", ItemCode);
            return qm.Execute(Token);
        }

        /// <summary>
        /// Pobiera zarezerwowany czas zasobów dla podanych pozycji
        /// </summary>
        /// <param name="Token">tocken</param>
        /// <param name="DocEntry">DocEntry</param>
        /// <param name="LineNums">Pozycja</param>
        /// <returns>Recordset</returns>
        public CTRecordset GetResourceBookedTime(string Token, int DocEntry, IEnumerable<int> LineNums)
        {
            QueryManager qm = new QueryManager();
            string query = QueryResourceManager.GetResurce("GetResourceBookedTime");
            qm.CommandText = query;
            qm.AddParameter("DocEntry", DocEntry);
            // The line numbers are not bound one by one. GenerateSqlInStatment folds the whole
            // collection into a single value, which is bound under the LineNums name.
            qm.AddParameter("LineNums", QueryManager.GenerateSqlInStatment(LineNums));
            return qm.Execute(Token);
        }

        /// <summary>
        /// This follows the same flow as GetResourceBookedTime, with one extra Type parameter bound
        /// alongside DocEntry and the folded line-number list.
        /// </summary>
        public CTRecordset GetResourceBookedTimeByType(string Token, int DocEntry, IEnumerable<int> LineNums, string Type)
        {
            QueryManager qm = new QueryManager();
            string query = QueryResourceManager.GetResurce("GetResourceBookedTimeByType");
            qm.CommandText = query;
            qm.AddParameter("DocEntry", DocEntry);
            qm.AddParameter("Type", Type);
            // The LineNums value is built the same way as in GetResourceBookedTime, from the whole
            // collection.
            qm.AddParameter("LineNums", QueryManager.GenerateSqlInStatment(LineNums));
            return qm.Execute(Token);
        }

        /// <summary>
        /// Aktualizuje opis produktu w recepturach
        /// </summary>
        /// <param name="Token">tocken</param>
        /// <param name="ItemCode">Kod magazynowy</param>
        /// <returns>Recordset</returns>
        public CTRecordset UpdateItemDescOnBOM(string Token, string ItemCode)
        {
            QueryManager qm = new QueryManager();
            string query = QueryResourceManager.GetResurce("UpdateItemDescOnBOM");
            qm.CommandText = query;
            qm.AddParameter("ItemCode", ItemCode);
            // The query changes data, yet its result is still returned as a recordset like the
            // read queries.
            return qm.Execute(Token);
        }
    }
}
