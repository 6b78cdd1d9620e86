/*
 * Runs stored SQL against the database for system-level checks and updates: each method looks up
 * its command text in the resource manager under its own method name. Most methods then bind named
 * parameters on a new QueryManager and execute it with the caller's token. The two
 * duplicated-line-number methods only return the text. No state is shared between calls.
 */
using System;

using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {
        /// <summary>
        /// The table and schema names are bound as parameters rather than concatenated into the SQL
        /// text.
        /// </summary>
        public CTRecordset CheckTableExistQuery(string Token, string tableName, string schemaName)
        {
            string sqlCommand = Resources.System.QueryResourceManager.GetResurce(nameof(CheckTableExistQuery));
            QueryManager qm = new QueryManager();
            qm.CommandText = sqlCommand;
            qm.AddParameter("TableName", tableName);
            qm.AddParameter("SchemaName", schemaName);
            return qm.Execute(Token);
        }

        /// <summary>
        /// Hands back the SQL text unexecuted, so the caller decides how and where to run it.
        /// </summary>
        public string GetDuplicatedULineNumsObj(string Token)
        {
            string sqlCommand = Resources.System.QueryResourceManager.GetResurce(nameof(GetDuplicatedULineNumsObj));
            return sqlCommand;
        }

        public string GetDuplicatedULineNumsLogs(string Token)
        {
            string sqlCommand = Resources.System.QueryResourceManager.GetResurce(nameof(GetDuplicatedULineNumsLogs));
            return sqlCommand;
        }

        public CTRecordset GetMORDataFromProductionOrder(string Token, int oworDocEntry) {
            string sqlCommand = Resources.System.QueryResourceManager.GetResurce(nameof(GetMORDataFromProductionOrder));
            QueryManager qm = new QueryManager();
            qm.CommandText = sqlCommand;
            qm.AddParameter("OworDocEntry", oworDocEntry);
            return qm.Execute(Token);
        }

        public CTRecordset GetPFObjectCodes(string Token)
        {
            string sqlCommand = Resources.System.QueryResourceManager.GetResurce(nameof(GetPFObjectCodes));
            QueryManager qm = new QueryManager { CommandText = sqlCommand };
            return qm.Execute(Token);
        }

        public void ClosePickReceipts(string Token, int[] DocEntries, DateTime timeStamp)
        {
            var queryString = Resources.System.QueryResourceManager.GetResurce(nameof(ClosePickReceipts));
            var qm = new QueryManager { CommandText = queryString };
            // The whole array becomes a single string via GenerateSqlInStatment and is bound as
            // one parameter.
            qm.AddParameter("DocEntries", QueryManager.GenerateSqlInStatment(DocEntries));
            qm.AddParameter("TimeStamp", timeStamp);
            // The command runs only for its effect, so the returned recordset is disposed at once
            // without being read.
            using (var result = qm.Execute(Token)){}
        }
    }
}
