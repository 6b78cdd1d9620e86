using System;
using System.Resources;
using CylaLia.Core.Connection;

namespace CylaLia.Core.Resources
{
    /// <summary>
    /// The SQL texts of the base queries, by name, from the resources of the company's database type.
    /// </summary>
    internal class QueryResourceManager
    {
        private static ResourceManager _manager;

        internal static ResourceManager Manager
        {
            get
            {
                if (_manager == null)
                    _manager = new ResourceManager(ConnectionHolder.DbType == DatabaseType.Hana ? "CylaLia.Core.Resources.HANA" : "CylaLia.Core.Resources.MSSQL", typeof(QueryResourceManager).Assembly);

                return _manager;
            }
        }

        public static String GetResurce(string ResourceName)
        {
            return Manager.GetString(ResourceName);
        }
    }
}
