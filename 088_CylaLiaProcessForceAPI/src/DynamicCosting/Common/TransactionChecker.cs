/*
 * Tracks which costing engine (cost roll-up, cost roll-over, item costing restore or resource
 * costing restore) is running, using flag columns in @CT_PF_CONFIG together with the connection id
 * and host name stored beside them. GetStatus loads the flags and connection details into the
 * properties and reports whether any flag is set. GetEngineName reads only those loaded
 * properties, so it is meaningful only after GetStatus. SetStatus looks up the current session's
 * connection id and host name and writes them with the chosen flag column, EraseStatus runs the
 * erase query, and IsConnectionAlive checks a given connection id. Every query picks a SQL Server
 * or HANA form from ConnectionHolder.DbType.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Connection;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.DynamicCosting.Common
{
    internal class TransactionChecker
    {
        #region Props
        /// <summary>
        /// Passed to every QueryManager execution in this class.
        /// </summary>
        public string Token { get; private set; }
        public bool IsRollUpRunning { get; private set; }
        public bool IsRollOverRunning { get; private set; }
        public bool IsItemCostingRestoreRunning { get; private set; }
        public bool IsResourceCostingRestoreRunning { get; private set; }
        /// <summary>
        /// Filled only by GetStatus, and empty until it runs.
        /// </summary>
        public string ConnectionId { get; private set; }
        public string ConnectionHostName { get; private set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Starts with every flag false and both strings empty, so GetEngineName returns an empty
        /// string until GetStatus has run.
        /// </summary>
        public TransactionChecker(string token)
        {
            this.Token = token;
            IsRollUpRunning = false;
            IsRollOverRunning = false;
            IsItemCostingRestoreRunning = false;
            IsResourceCostingRestoreRunning = false;
            ConnectionId = "";
            ConnectionHostName = "";
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns true only when the query yields a row whose Count is above zero. No rows, or a
        /// Count of 0, gives false.
        /// </summary>
        public bool IsConnectionAlive(string connectionId)
        {
            CTRecordset result;
            bool toReturn;
            // Any database type other than SQL takes the HANA branch.
            if (ConnectionHolder.DbType == DatabaseType.SQL)
            {
                result = new QueryManager()
                {
                    CommandText = string.Format(TransactionCheckerQueries.IsConnectionAliveSqlServer, EscapeSqlLiteral(connectionId))
                }.Execute(Token);
            }
            else//Hana DB
            {
                result = new QueryManager()
                {
                    CommandText = string.Format(TransactionCheckerQueries.IsConnectionAliveHana, EscapeSqlLiteral(connectionId))
                }.Execute(Token);
            }
            using (result)
            {
                if (result.RecordCount == 0)
                {
                    toReturn = false;
                }
                else if (Convert.ToInt32(result.Fields.Item("Count").Value, System.Globalization.CultureInfo.InvariantCulture) > 0)
                {
                    toReturn = true;
                }
                else
                {
                    toReturn = false;
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Refreshes every property from the config table and returns true if any of the four
        /// engine flags is set.
        /// </summary>
        public bool GetStatus()
        {
            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_CONFIG";
                qm.SetSimpleResultFields(new string[] { "U_IsRollUpRunning", "U_IsRollOverRunning", "U_IsItemRestRunning", "U_IsResRestRunning", "U_ConnectionId", "U_ConnectionHostName" });
                CTRecordset result = qm.ExecuteSimpleParameters(Token);
                using (result)
                {
                    if(result.RecordCount == 0)
                    {
                        // An empty result is treated as a failure rather than as "nothing
                        // running".
                        throw new Exception(Translation.GetTranslatedMessage("TransactionChecker_CouldNotCheckTheStatus"));
                    }
                    // A flag is true only when the stored value equals "Y". Any other value gives
                    // false.
                    IsRollUpRunning = result.Fields.Item("U_IsRollUpRunning").Value == "Y";
                    IsRollOverRunning = result.Fields.Item("U_IsRollOverRunning").Value == "Y";
                    IsItemCostingRestoreRunning = result.Fields.Item("U_IsItemRestRunning").Value == "Y";
                    IsResourceCostingRestoreRunning = result.Fields.Item("U_IsResRestRunning").Value == "Y";
                    ConnectionId = result.Fields.Item("U_ConnectionId").Value.ToString();
                    ConnectionHostName = result.Fields.Item("U_ConnectionHostName").Value.ToString();
                }
                return IsRollUpRunning || IsRollOverRunning || IsItemCostingRestoreRunning || IsResourceCostingRestoreRunning;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public void EraseStatus()
        {
            try
            {
                CTRecordset result = new QueryManager()
                {
                    CommandText = ConnectionHolder.DbType == DatabaseType.SQL ? TransactionCheckerQueries.EraseStatusSqlServer : TransactionCheckerQueries.EraseStatusHana
                }.Execute(Token);
                // The recordset is not read, so it is disposed straight away.
                using (result) ;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Checks the flags in a fixed order (roll-up, roll-over, item restore, resource restore)
        /// and returns the translated name of the first one set. If several are set, only the first
        /// is named; if none are set, an empty string is returned.
        /// </summary>
        public string GetEngineName()
        {
            try
            {
                if (IsRollUpRunning) return Translation.GetTranslatedMessage("TransactionChecker_CostRollUpName");
                if (IsRollOverRunning) return Translation.GetTranslatedMessage("TransactionChecker_CostRollOverName");
                if (IsItemCostingRestoreRunning) return Translation.GetTranslatedMessage("TransactionChecker_CostItemCostingRestoreName");
                if (IsResourceCostingRestoreRunning) return Translation.GetTranslatedMessage("TransactionChecker_CostResourceCostingRestoreName");
                return "";
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public void SetStatus(TransactionEngineType type)
        {
            try
            {
                // The session id comes first because the SQL Server connection and host lookups
                // are filtered by it. On HANA it is an empty string and is not used.
                string sessionId = GetSessionId();
                string connectionId = GetConnectionId(sessionId);
                string hostName = GetHostName(sessionId);
                CTRecordset result = new QueryManager()
                {
                    CommandText = string.Format(
                        ConnectionHolder.DbType == DatabaseType.SQL ? TransactionCheckerQueries.UpdateStatusSqlServer : TransactionCheckerQueries.UpdateStatusHana,
                        GetStatusField(type),
                        EscapeSqlLiteral(connectionId),
                        EscapeSqlLiteral(hostName))
                }.Execute(Token);
                using (result) ;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// On HANA this returns an empty string without querying. On SQL Server it returns the
        /// SessionId of the first row, or an empty string when there are no rows.
        /// </summary>
        private string GetSessionId()
        {
            if (ConnectionHolder.DbType == DatabaseType.Hana) return "";
            CTRecordset result = new QueryManager()
            {
                CommandText = TransactionCheckerQueries.GetSessionIdSqlServer
            }.Execute(Token);
            using (result)
            {
                if (result.RecordCount == 0) return "";
                return result.Fields.Item("SessionId").Value.ToString();
            }
        }

        /// <summary>
        /// On SQL Server the escaped session id is formatted into the query, and on HANA a fixed
        /// query is used. Returns an empty string when there are no rows.
        /// </summary>
        private string GetConnectionId(string sessionId)
        {
            CTRecordset result = new QueryManager()
            {
                CommandText = ConnectionHolder.DbType == DatabaseType.SQL ? string.Format(TransactionCheckerQueries.GetConnectionIdSqlServer, EscapeSqlLiteral(sessionId)) : TransactionCheckerQueries.GetConnectionIdHana
            }.Execute(Token);
            using (result)
            {
                if (result.RecordCount == 0) return "";
                return result.Fields.Item("ConnectionId").Value.ToString();
            }
        }

        /// <summary>
        /// Follows the same pattern as GetConnectionId but reads the HostName column.
        /// </summary>
        private string GetHostName(string sessionId)
        {
            CTRecordset result = new QueryManager()
            {
                CommandText = ConnectionHolder.DbType == DatabaseType.SQL ? string.Format(TransactionCheckerQueries.GetHostNameSqlServer, EscapeSqlLiteral(sessionId)) : TransactionCheckerQueries.GetHostNameHana
            }.Execute(Token);
            using (result)
            {
                if (result.RecordCount == 0) return "";
                return result.Fields.Item("HostName").Value.ToString();
            }
        }

        /// <summary>
        /// Maps each engine type to the same config columns that GetStatus reads. A type outside
        /// the four cases yields an empty string.
        /// </summary>
        private string GetStatusField(TransactionEngineType type)
        {
            switch (type)
            {
                case TransactionEngineType.CostRollUp:
                    return "U_IsRollUpRunning";
                case TransactionEngineType.CostRollOver:
                    return "U_IsRollOverRunning";
                case TransactionEngineType.ItemCostingRestore:
                    return "U_IsItemRestRunning";
                case TransactionEngineType.ResourceCostingRestore:
                    return "U_IsResRestRunning";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted SQL string literal. A null
        /// input returns null, which string.Format renders as empty text.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value?.Replace("'", "''");
        }
        #endregion
    }
}
