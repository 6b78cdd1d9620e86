/*
 * Returns named SQL text from the MSSQL or HANA resource set, chosen by ConnectionHolder.DbType
 * the first time Manager is read and reused after that.
 */
using CylaLia.Core2.Connection;
using System.Resources;

namespace CylaLia.AppEngine.PPF.Api.Resources
{
    internal class QueriesResourceManager
    {
        private static ResourceManager _manager;
        internal static ResourceManager Manager
        {
            get
            {
                // When DbType matches neither case, _manager stays null and the GetString call in
                // GetResurce then fails on a null reference.
                if (_manager == null)
                {
                    switch(ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            _manager = new ResourceManager(typeof(MSSQL));
                            break;
                        case DatabaseType.Hana:
                            _manager = new ResourceManager(typeof(HANA));
                            break;
                    }
                }
                return _manager;
            }
        }
        public static string GetResurce(string ResourceName)
        {
            return Manager.GetString(ResourceName);
        }
    }
}
