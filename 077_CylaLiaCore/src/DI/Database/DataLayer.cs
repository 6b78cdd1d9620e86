/*
 * Keeps one connection string per session token in a static concurrent dictionary and opens
 * database connections from it. InitializeConnectionSilent has to run first: it fetches database
 * credentials from the licence service, decrypts them, and builds a HANA or SQL Server connection
 * string to match ConnectionHolder.DbType. GetConnection then opens a new connection from that
 * string on every call, and Disconnect drops the token's entry.
 */
using System;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Data.SqlClient;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database.Exceptions;
using CylaLia.License.Client;
using NLog;
using PostSharp.Patterns.Diagnostics;
using Sap.Data.Hana;

namespace CylaLia.Core.DI.Database
{
    /// <summary>
    /// Direct (ADO.NET) access to the company database beside the DI API. A session (token) is
    /// connected once its database user has been received from the licence server; QueryManager then
    /// runs its queries here while no DI transaction is open.
    /// </summary>
    [Log]
    public class DataLayer
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>Key is Token.</summary>
        private static readonly ConcurrentDictionary<string, DataLayerInfo> _connectionPool = new ConcurrentDictionary<string, DataLayerInfo>();

        public static int DefaultADOCommandTimeout = 0;

        /// <summary>
        /// A null token maps to the empty string because ConcurrentDictionary rejects null keys, so
        /// null and empty share one entry.
        /// </summary>
        private static string NormalizeToken(string Token)
        {
            return Token ?? String.Empty;
        }

        public static DataLayerState GetLayerState(string Token)
        {
            // A token with no entry is NotInitialied. An entry whose string is still null, as a
            // failed InitializeConnectionSilent leaves it, is NotActive.
            if (_connectionPool.TryGetValue(NormalizeToken(Token), out var info))
                return info.ConnectionString != null ? DataLayerState.Connected : DataLayerState.NotActive;
            return DataLayerState.NotInitialied;
        }

        /// <summary>
        /// Connects the session's data layer with the database user the licence server keeps for the
        /// company; false (and the layer stays not active) when that fails.
        /// </summary>
        public static bool InitializeConnectionSilent(string token, string LicenceServer, string port)
        {
            // The entry is created before the attempt, so a failure still registers the token. A
            // later call then tries again.
            var info = _connectionPool.GetOrAdd(NormalizeToken(token), t => new DataLayerInfo());
            if (info.ConnectionString != null)
                return true;
            try
            {
                info.ConnectionString = BuildConnectionString(token, LicenceServer, port);
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex, string.Format("Data Layer connecting silent Error -{0}", token));
                return false;
            }
        }

        /// <summary>Every call opens a new connection; the caller disposes it.</summary>
        public static DbConnection GetConnection(string token)
        {
            if (!_connectionPool.TryGetValue(NormalizeToken(token), out var info))
                throw new DataLayerNotInitializedException();
            if (info.ConnectionString == null)
                throw new DataLayerConnectionNotEstablischedException();

            // The provider follows the global ConnectionHolder.DbType, not anything stored for the
            // token.
            DbConnection connection = ConnectionHolder.DbType == DatabaseType.Hana
                ? (DbConnection)new HanaConnection(info.ConnectionString)
                : new SqlConnection(info.ConnectionString);
            try
            {
                connection.Open();
            }
            catch (Exception e)
            {
                // A connection that fails to open is disposed before the wrapped exception is
                // thrown, so the caller is left nothing to clean up.
                connection.Dispose();
                throw new DataLayerConnectingException(e.Message, e);
            }
            return connection;
        }

        public static int GetCommandTimeout(string token)
        {
            // Any registered token gets DefaultADOCommandTimeout, even one whose connection
            // failed; an unknown token gets 0.
            return _connectionPool.ContainsKey(NormalizeToken(token)) ? DefaultADOCommandTimeout : 0;
        }

        public static void Disconnect(string token)
        {
            // This only forgets the connection string. Connections already handed out stay with
            // their callers until they dispose them.
            _connectionPool.TryRemove(NormalizeToken(token), out _);
        }

        private static string BuildConnectionString(string token, string licenceServer, string port)
        {
            SAPbobsCOM.Company company = ConnectionHolder.GetCompany(token);
            DbData credentials;
            try
            {
                var url = new UriBuilder("http", string.IsNullOrEmpty(licenceServer) ? "localhost" : licenceServer, string.IsNullOrEmpty(port) ? 30002 : Convert.ToInt32(port));
                credentials = new LicenseServiceClient(url.Uri.ToString().TrimEnd('/')).GetDbCredentials(company.CompanyDB, company.Server);
                // The key comes from a query run through QueryManager for the same token, against
                // the table the credentials name.
                credentials.Decrypt(QueryManager.ExecuteSimpleQuery<string>(token, "LSTERCES", "ENTRY", "KEY", credentials.TableName));
            }
            catch (Exception e)
            {
                // Any failure in fetching or decrypting the credentials surfaces as this
                // exception, which InitializeConnectionSilent logs and turns into false.
                throw new DatabaseCreditionalsRecivingException(e.Message, e);
            }

            try
            {
                // On HANA the company database becomes the current schema; on SQL Server it is the
                // initial catalog.
                if (ConnectionHolder.DbType == DatabaseType.Hana)
                    return new HanaConnectionStringBuilder { Server = company.Server, UserName = credentials.UserName, Password = credentials.Password, CurrentSchema = company.CompanyDB }.ConnectionString;
                return new SqlConnectionStringBuilder { DataSource = company.Server, InitialCatalog = company.CompanyDB, UserID = credentials.UserName, Password = credentials.Password }.ConnectionString;
            }
            catch (Exception e)
            {
                throw new CouldNotInitializeIndirectDataLayerException(e.Message, e);
            }
        }

        private class DataLayerInfo
        {
            public string ConnectionString;
        }
    }
}
