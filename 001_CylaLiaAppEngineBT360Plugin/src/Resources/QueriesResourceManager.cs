/*
 * Chooses the resource set of SQL text, MSSQL or HANA, from the connection's database type on
 * first use and caches it in a static field. GetResurce looks up one named string from that set,
 * and ResourceManager.GetString returns null for a name it does not hold.
 */
using System;
using System.Resources;

using CylaLia.Core2.Connection;

namespace CylaLia.AppEngine.BT360Plugin.Resources
{
    internal class QueriesResourceManager
    {
        private static ResourceManager _manager;

        internal static ResourceManager Manager
        {
            get
            {
                if (_manager == null)
                {
                    switch ((DatabaseType)ConnectionHolder.DbType)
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

        public static String GetResurce(String ResourceName)
        {
            return Manager.GetString(ResourceName);
        }
    }
}
