/*
 * Per-token database access: each static method normalizes the token and looks it up in the shared
 * _connectionPool, so equivalent tokens share one DataLayerInfo entry. GetConnection and
 * GetCommandTimeout read that entry, and Disconnect removes and disposes it. DataLayerInfo is the
 * entry itself: it is built from a token, then initialized with the company server details that
 * ConnectionHolder holds for that token.
 */
namespace CylaLia.Core2.DI.Database
{
    using System;
    using System.Data.Common;

    using CylaLia.Core2.Connection;

    public partial class DataLayer
    {
        public static DbConnection GetConnection(string token)
        {
            try
            {
                var normalizeToken = NormalizeToken(token);
                DataLayerInfo dataLayerInfo;
                // Each call returns a new connection from the entry; an unknown token throws
                // DataLayerNotInitializedException rather than returning null.
                return _connectionPool.ContainsKey(normalizeToken) ? (dataLayerInfo = _connectionPool[normalizeToken]).CreateNewConnection() : throw new DataLayerNotInitializedException();
            }
            catch
            {
                throw;
            }
        }

        public static int GetCommandTimeout(string token)
        {
            try
            {
                var normalizeToken = NormalizeToken(token);
                DataLayerInfo dataLayerInfo;
                // An unknown token returns 0 instead of throwing.
                return _connectionPool.ContainsKey(normalizeToken) ? (dataLayerInfo = _connectionPool[normalizeToken]).CommandTimeout : 0;
            }
            catch
            {
                throw;
            }
        }

        public static void Disconnect(string token)
        {
            try
            {
                var normalizeToken = NormalizeToken(token);
                DataLayerInfo dataLayerInfo;
                if (_connectionPool.ContainsKey(normalizeToken))
                {
                    // If TryRemove finds nothing, dataLayerInfo is null and the conditional call
                    // below skips disposal.
                    _connectionPool.TryRemove(normalizeToken, out dataLayerInfo);

                    dataLayerInfo?.Dispose();
                }
            }
            catch
            {
                throw;
            }
        }

        public DataLayer()
        {
        }

        private partial class DataLayerInfo : IDisposable
        {
            private string ConnectionString;
            internal string ConnectionErrorMessage = string.Empty;

            private object sync;
            private static object _lock = new object();

            public DataLayerInfo(string token)
            {
                try
                {
                    // Normalizing here keeps the stored token in the same form as the pool keys.
                    Token = NormalizeToken(token);
                    IsInitialized = false;
                    sync = new object();
                }
                catch { throw; }
            }

            public void Initialize(string licenceServer, string port)
            {
                try
                {
                    // The server and database name come from this token's company, and the
                    // database type comes from ConnectionHolder's shared setting.
                    var company = ConnectionHolder.GetCompany(Token);

                    InitializeConnection(Token, licenceServer, port, company.Server, company.CompanyDB, ConnectionHolder.DbType);
                }
                catch { throw; }
            }
        }
    }
}
