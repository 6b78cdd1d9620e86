/*
 * Keeps one process-wide registry of DataLayerInfo entries keyed by token, and static calls to
 * create and initialize an entry, read its state and read its error message. A null token is
 * treated as the empty string, so null and "" share one entry. The first initialize call for a
 * token registers a new entry and then initializes it. Later calls return what is stored and never
 * initialize again. Credentials are held in a second dictionary that uses its own key comparer.
 */
using CylaLia.Core2.DI.Database.Exceptions;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;

namespace CylaLia.Core2.DI.Database
{
    public partial class DataLayer
    {
        private static Logger logger;
        private static bool HanaAssemblyLoaded;
        /// <summary>
        /// Key is Token
        /// </summary>
        private static ConcurrentDictionary<string, DataLayerInfo> _connectionPool;

        public static int DefaultADOCommandTimeout = 0;
        public static int DefaultADOConnetionTimeout = 0;
        public static bool GetSettingsFromDtabaseConfig = false;
        private static ConcurrentDictionary<CredencialKey, Credencials> _Credentials;
        static DataLayer()
        {
            logger = NLog.LogManager.GetCurrentClassLogger();
            HanaAssemblyLoaded = false;

            // Key equality for credentials follows CredencialsKeysComparer rather than the key
            // type's own equality.
            _Credentials = new ConcurrentDictionary<CredencialKey, Credencials>(new CredencialsKeysComparer());
            _connectionPool = new ConcurrentDictionary<string, DataLayerInfo>();
        }

        /// <summary>
        /// Normalize token
        /// </summary>
        /// <param name="Token"></param>
        /// <returns></returns>
        private static string NormalizeToken(string Token)
        {
            // For example, GetLayerState(null) and GetLayerState("") both look up the "" entry.
            Token = Token ?? String.Empty;
            return Token;
        }

        public static DataLayerState GetLayerState(string Token)
        {
            string nToken = NormalizeToken(Token);

            if (_connectionPool.ContainsKey(nToken))
            {
                // An entry whose initialization did not succeed reports NotActive; a token with no
                // entry reports NotInitialied.
                return _connectionPool[nToken].IsInitialized ? DataLayerState.Connected : DataLayerState.NotActive;
            }
            return DataLayerState.NotInitialied;
        }

        public static bool InitializeConnectionSilent(string token, string LicenceServer, string port)
        {
            try
            {
                string nToken = NormalizeToken(token);

                // An existing entry is reported as is, even after a failed initialization, so a
                // failed token is not retried here.
                if (_connectionPool.ContainsKey(nToken))
                    return _connectionPool[nToken].IsInitialized;

                DataLayerInfo dataLayerInfo = new DataLayerInfo(nToken);
                // The entry is registered before Initialize runs, so it stays in the pool even if
                // Initialize throws.
                _connectionPool.TryAdd(nToken, dataLayerInfo);
                dataLayerInfo.Initialize(LicenceServer, port);

                return dataLayerInfo.IsInitialized;
            }
            catch (CouldNotInitializeIndirectDataLayerException ex)
            {
                // Only this exception type becomes a false result; any other exception reaches the
                // caller.
                logger.Error(ex, string.Format("Data Layer connecting silent Error -{0}", token));
                return false;
            }
        }
        /// <summary>
        /// Initialize a new Database configuration via CylaLiaLicensing.
        /// </summary>
        /// <param name="token">Token (DatabaseName;LicenceCode)</param>
        /// <param name="LicenceServer">License serve address</param>
        /// <param name="port">License Server Port</param>
        /// <returns></returns>
        public static DbConnection InitializeConnection(string token, string LicenceServer, string port)
        {
            string nToken = NormalizeToken(token);
            if (_connectionPool.ContainsKey(nToken))
            {
                // The stored connection is returned without checking IsInitialized.
                return _connectionPool[nToken].Connection;
            }
            DataLayerInfo dataLayerInfo = new DataLayerInfo(nToken);
            _connectionPool.TryAdd(nToken, dataLayerInfo);
            dataLayerInfo.Initialize(LicenceServer, port);
            return dataLayerInfo.Connection;
        }

        public static string GetErrorDescription(string token)
        {
            string nToken = NormalizeToken(token);

            if (_connectionPool.ContainsKey(nToken))
            {
                DataLayerInfo dli = _connectionPool[nToken];
                // Returns the entry's stored message whatever its state.
                return dli.ConnectionErrorMessage;
            }
            else
                return "Data layer was not initialized ";
        }
    }
}
