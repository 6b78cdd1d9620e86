/*
 * Resolves the schema provider that fetches a UDO schema for a connection token. GetSchema asks
 * GetRepresentationProvider for a provider, which checks the loaded base layer file version and
 * then returns the one static provider. That provider is created as a DISchemaProvider on first
 * use, unless SetSchemaProvider stored one earlier.
 */
using CylaLia.BaseLayer.Connection;
using CylaLia.Core2.Beans.InternalSchema;
using CylaLia.Core2.Beans.Provider;
using CylaLia.Core2.Connection;
using System;
using System.Diagnostics;

namespace CylaLia.Core2.Beans.InternalShema
{
    public class UDORepresentation
    {
        const string MinimalBaseLayerVersion = "2.10.0.80";
        static BaseLayer.Tools.ThreadSafeInitializatorDictionary<string, Provider.BaseSchemaProvider> MockProviders;

        /// <summary>
        /// Replaces the shared provider; calling this before the first GetSchema keeps the default
        /// DISchemaProvider from being created.
        /// </summary>
        internal static void SetSchemaProvider(BaseSchemaProvider provider)
        {
            _RepresentationProvider = provider;
        }

        public static UDOSchema GetSchema(string token, string udoCode, UDOBean bean)
        => GetRepresentationProvider(token).GetSchema(token, udoCode, bean);

        static bool IsFileVersionLoadedHigherThan<T>(Version minimal)
        {
            string version = FileVersionInfo.GetVersionInfo(typeof(T).Assembly.Location).FileVersion;
            return new Version(version) >= minimal;
        }
        static BaseSchemaProvider _RepresentationProvider;
        static UDORepresentation()
        {
            MockProviders = new BaseLayer.Tools.ThreadSafeInitializatorDictionary<string, Provider.BaseSchemaProvider>();
            _RepresentationProvider = null;
        }
        internal static BaseSchemaProvider GetRepresentationProvider(String token)
        {
            // The connection lookup runs on every call, before the version check.
            IDIConnection connection = ConnectionManager.GetConnection(token);
            if (IsFileVersionLoadedHigherThan<CylaLia.BaseLayer.Connection.IDIConnection>(new Version(MinimalBaseLayerVersion)))
                return GetNewBaseLayerSchemaProvider(connection, token);
            else
            {
                if (_RepresentationProvider == null)
                {
                    _RepresentationProvider = new DISchemaProvider();
                }
                return _RepresentationProvider;
            }


        }
        /// <summary>
        /// Returns the shared provider, creating a DISchemaProvider on the first call if none was
        /// set.
        /// </summary>
        private static BaseSchemaProvider GetNewBaseLayerSchemaProvider(IDIConnection connection, string token)
        {
            if (_RepresentationProvider == null)
            {
                _RepresentationProvider = new DISchemaProvider();
            }

            return _RepresentationProvider;
        }
    }
}
