/*
 * Keeps the process-wide connection state as static members: ConType selects either DI mode, where
 * companies are looked up by token through DIConnectionFactory, or UIDI mode, where one shared
 * connection is created lazily and tokens are ignored or empty. UIDIConnection, Company and
 * Application each create that shared connection on first use, capture the current
 * SynchronizationContext and set DbType from the company's server type. Token-based helpers switch
 * on ConType, and the transaction methods forward to TransactionManager.
 * TransactionNotificationUsesUserId reads DbType to pick its catalog query and caches the answer
 * after its first call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using CylaLia.Core.Connection;
using CylaLia.Core.UI.PipeEvents.Server;
using NLog;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using SAPbouiCOM;

namespace CylaLia.Core.Connection
{
    public class ConnectionHolder
    {
        /// <summary>
        /// Created on the first EventServer read, and only if InitializeEventWatcher is true at
        /// that moment.
        /// </summary>
        private static EventServer _EventServer;

        /// <summary>
        /// Must be set to true before the first EventServer read, or that read returns null. Once
        /// the server exists, changing this flag has no effect.
        /// </summary>
        public static bool InitializeEventWatcher = false;

        public static EventServer EventServer
        {
            get
            {

                if (_EventServer == null)
                {
                    if (InitializeEventWatcher)
                    {
                        // Each server is constructed with a fresh GUID string and starts listening
                        // before the getter returns it.
                        _EventServer = new EventServer(Guid.NewGuid().ToString());
                        _EventServer.StartListening();
                    }
                    else
                        return null;
                }
                return _EventServer;
            }
        }

        /// <summary>
        /// In DI mode this returns the key of the first registered connection whose company reports
        /// Connected, or null if there is none. In UIDI mode it returns "", the same token
        /// GetTokenByCmpany gives for the shared connection.
        /// </summary>
        internal static string getAnyToken()
        {
            switch (ConnectionHolder.ConType)
            {
                case ConnectionType.DI:
                    return CylaLia.Core.Connection.Factory.DIConnectionFactory.Connections.FirstOrDefault((System.Collections.Generic.KeyValuePair<string, IDIConnection> p) => p.Value.GetCompany().Connected).Key;
                case ConnectionType.UIDI:
                    return "";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns null in UIDI mode. In DI mode the factory is created once, and only when
        /// ConnectionInfo is set; until then this getter returns null.
        /// </summary>
        public static CylaLia.Core.Connection.Factory.DIConnectionFactory DIConnection
        {
            get
            {
                if (ConType == ConnectionType.UIDI)
                    return null;
                if (ConnectionInfo != null && _diConn == null)
                {
                    _diConn = new CylaLia.Core.Connection.Factory.DIConnectionFactory();
                }
                return _diConn;
            }
        }

        /// <summary>
        /// Passes the local DateTime.Now and the token to the conversion tool, so the result
        /// depends on that token's company.
        /// </summary>
        public static DateTime GetCompanyDate(string Token)
        {
            return CylaLia.Core.UI.Tools.DateAndTimeConversionsToolClass.GetCompanyDate(DateTime.Now, Token);
        }

        public static DateTime GetCompanyDateTime(string Token)
        {
            return CylaLia.Core.UI.Tools.DateAndTimeConversionsToolClass.GetCompanyDateTime(DateTime.Now, Token);
        }

        /// <summary>
        /// Returns null in DI mode. Otherwise it creates the shared connection once and returns the
        /// same instance on every later call.
        /// </summary>
        public static IUIDIConnection UIDIConnection
        {

            get
            {
                if (ConnectionHolder.ConType == ConnectionType.DI)
                    return null;
                else
                {
                    if (_conn == null)
                    {
                        var factory = new CylaLia.Core.Connection.Factory.UIDIConnectionFactory();
                        // If no connection type was configured, the multiple-addons type is stored
                        // and reused.
                        if (string.IsNullOrEmpty(connType))
                            connType = ConnectionConstans.MultipleAddonsConnectionType;
                        _conn = factory.CreateConnection(connType);
                        // Records the synchronization context of whichever thread first creates
                        // the connection, so the calling thread matters.
                        Threadcontext = System.Threading.SynchronizationContext.Current;

                        // Any value other than HANA is treated as SQL. DbType picks the query text
                        // in TransactionNotificationUsesUserId.
                        if (_conn.GetCompany().DbServerType == BoDataServerTypes.dst_HANADB)
                            DbType = DatabaseType.Hana;
                        else
                            DbType = DatabaseType.SQL;
                    }
                    return _conn;
                }

            }
        }

        /// <summary>
        /// In UIDI mode the token is ignored and the single shared company is returned. Other
        /// ConType values give null.
        /// </summary>
        public static SAPbobsCOM.Company GetCompany(string Token)
        {
            switch (ConType)
            {
                case ConnectionType.DI:
                    return DIConnection.GetCompany(Token);

                case ConnectionType.UIDI:
                    return Company;

                default:
                    return null;
            }
        }

        /// <summary>
        /// In UIDI mode every company maps to the empty token. Unlike GetCompany, an unknown
        /// ConType throws KeyNotFoundException instead of returning null.
        /// </summary>
        public static string GetTokenByCmpany(SAPbobsCOM.Company company)
        {

            switch (ConType)
            {
                case ConnectionType.DI:
                    return DIConnection.GetTokenByCompany(company);

                case ConnectionType.UIDI:
                    return "";

                default:
                    throw new KeyNotFoundException();
            }
        }

        public static void StartTransaction(string token)
        {
            CylaLia.BaseLayer.Connection.Transactions.TransactionManager.StartTransaction(token);
        }

        public static void EndTransaction(string token, BoWfTransOpt type)
        {
            // Only wf_Commit commits; every other option is mapped to Rollback.
            var StopTransactionType = type == BoWfTransOpt.wf_Commit ? CylaLia.BaseLayer.Connection.Transactions.StopTransactionType.Commit : CylaLia.BaseLayer.Connection.Transactions.StopTransactionType.Rollback;
            CylaLia.BaseLayer.Connection.Transactions.TransactionManager.EndTransaction(StopTransactionType, token);
        }

        public static bool InTransaction(string token)
        {
            return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(token);
        }
        /// <summary>
        /// Accessors check this on every call, but connections already created are kept when it
        /// changes.
        /// </summary>
        public static ConnectionType ConType = ConnectionType.UIDI;
        public static DatabaseType DbType = DatabaseType.SQL;
        private static CylaLia.Core.Connection.Factory.DIConnectionFactory _diConn;
        public static string connType = null;
        private static IUIDIConnection _conn;
        public static Credentials ConnectionInfo = null;
        public static System.Threading.SynchronizationContext Threadcontext;

        /// <summary>
        /// In DI mode this throws, because DI companies must be fetched by token through
        /// GetCompany.
        /// </summary>
        [Obsolete]
        public static SAPbobsCOM.Company Company
        {
            get
            {
                switch (ConType)
                {
                    case ConnectionType.DI:
                        throw new DIConnectionCallException();
                    case ConnectionType.UIDI:
                        if (_conn == null)
                        {
                            var factory = new CylaLia.Core.Connection.Factory.UIDIConnectionFactory();
                            if (string.IsNullOrEmpty(connType))
                                connType = ConnectionConstans.MultipleAddonsConnectionType;
                            _conn = factory.CreateConnection(connType);
                            Threadcontext = System.Threading.SynchronizationContext.Current;

                            if (_conn.GetCompany().DbServerType == BoDataServerTypes.dst_HANADB)
                                DbType = DatabaseType.Hana;
                            else
                                DbType = DatabaseType.SQL;
                        }
                        return _conn.GetCompany();
                }
                // Reached only for ConType values other than DI and UIDI.
                return null;

            }
        }
        /// <summary>
        /// Uses the same lazy creation as Company, so whichever of the three accessors runs first
        /// creates the shared connection.
        /// </summary>
        public static SAPbouiCOM.Application Application
        {
            get
            {
                switch (ConType)
                {
                    case ConnectionType.DI:
                        return null;
                    case ConnectionType.UIDI:
                        if (_conn == null)
                        {
                            var factory = new CylaLia.Core.Connection.Factory.UIDIConnectionFactory();
                            if (string.IsNullOrEmpty(connType))
                                connType = ConnectionConstans.MultipleAddonsConnectionType;
                            _conn = factory.CreateConnection(connType);
                            Threadcontext = System.Threading.SynchronizationContext.Current;

                            if (_conn.GetCompany().DbServerType == BoDataServerTypes.dst_HANADB)
                                DbType = DatabaseType.Hana;
                            else
                                DbType = DatabaseType.SQL;
                        }
                        return _conn.GetApplication();
                }
                return null;
            }
        }
        public static bool CanUseDataLayer
        { get { return canUseDataLayer; } set { canUseDataLayer = value; } }
        private static bool canUseDataLayer = true;


        /// <summary>
        /// Registers the connection only when the token is absent, so an existing entry is kept.
        /// The result is true in both cases.
        /// </summary>
        public static bool SetConnection(string Token, IDIConnection connection)
        {
            if (!CylaLia.Core.Connection.Factory.DIConnectionFactory.Connections.ContainsKey(Token))
            {
                CylaLia.Core.Connection.Factory.DIConnectionFactory.AddConnection(connection);
            }
            return true;
        }

        public static bool TransactionNotificationUsesUserId(string Token)
        {
            if (_transactionNotificationUsesUserId.HasValue)
                return _transactionNotificationUsesUserId.Value;

            bool value = false;
            using (var conn = CylaLia.Core.DI.Database.DataLayer.GetConnection(Token))
            {
                System.Data.Common.DbCommand cmd = conn.CreateCommand();

                // DbType stays SQL unless a UIDI accessor or a caller has changed it, so in DI
                // mode the SQL Server query runs by default.
                cmd.CommandText = DbType == DatabaseType.SQL
                    ? "SELECT p.name FROM sys.parameters p WHERE object_id = OBJECT_ID('SBO_SP_TransactionNotification') and p.name = '@user_id'"
                    : "SELECT PARAMETER_NAME FROM SYS.PROCEDURE_PARAMETERS WHERE SCHEMA_NAME = CURRENT_SCHEMA AND PROCEDURE_NAME = 'SBO_SP_TRANSACTIONNOTIFICATION' AND PARAMETER_NAME = 'USER_ID'";

                using (var reader = cmd.ExecuteReader())
                {
                    // If no row comes back, the procedure is taken to have no user id parameter
                    // and value stays false.
                    if (reader.Read())
                    {
                        var parameter_name = reader.GetValue(0) as string;
                        value = !string.IsNullOrEmpty(parameter_name);
                    }
                }
            }

            _transactionNotificationUsesUserId = value;
            return value;
        }

        /// <summary>
        /// Null means not yet checked. Once set, it is never reset.
        /// </summary>
        private static bool? _transactionNotificationUsesUserId = null;

    }
}
