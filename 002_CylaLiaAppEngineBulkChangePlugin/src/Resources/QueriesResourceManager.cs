/*
 * Looks up query text by resource name from the resource set that matches the connection's
 * database type.
 */
using System.Text;
using CylaLia.Core2.Connection;

namespace CylaLia.AppEngine.BulkChangePlugin.Resources
{
    internal class QueriesResourceManager
    {
        private static System.Resources.ResourceManager _manager;

        internal static System.Resources.ResourceManager Manager
        {
            get
            {
                // The manager is created once and cached, so the DbType seen on first use decides
                // every later lookup; any type other than SQL or Hana leaves it null, and
                // GetResurce then fails.
                if (_manager == null)
                {
                    switch (ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            _manager = new System.Resources.ResourceManager(typeof(MSSQL));
                            break;

                        case DatabaseType.Hana:
                            _manager = new System.Resources.ResourceManager(typeof(HANA));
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
