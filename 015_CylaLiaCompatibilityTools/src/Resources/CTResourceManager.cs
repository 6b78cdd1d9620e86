/*
 * Lazily picks the query resource set for the connected database, SQL Server or HANA, and returns
 * named query strings from it.
 */
using CylaLia.Core2.Connection;
using System.Resources;

namespace CylaLia.Compatibility.Tools.Resources
{
    class CTResourceManager
    {
        private static ResourceManager _manager;

        internal static ResourceManager Manager
        {
            get
            {
                // The choice is made on first access and kept in the static field, so a later
                // change to ConnectionHolder.DbType is not seen.
                if (_manager == null)
                {
                    // Any other database type leaves _manager null, and the next access repeats
                    // this check.
                    switch (ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            _manager = new ResourceManager(typeof(MSSQLQueries));
                            break;
                        case DatabaseType.Hana:
                            _manager = new ResourceManager(typeof(HANAQueries));
                            break;
                    }
                }

                return _manager;
            }
        }

        public static string GetResurce(string ResourceName)
        {
            // GetString returns null for a name that is not in the resource set.
            return Manager.GetString(ResourceName);
        }
    }
}
