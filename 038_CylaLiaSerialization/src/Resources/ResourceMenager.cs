/*
 * Looks up named resource strings in the SQL Server or HANA resource set, chosen by the
 * connection's database type on first use and then cached.
 */
namespace CylaLia.Serialization.Resources
{
    using CylaLia.Core2.Connection;
    using System;
    using System.Resources;

    internal class ResourceMenager
    {
        private static ResourceManager _manager;

        internal static ResourceManager Manager
        {
            get
            {
                // Later reads reuse the first manager even if the database type changes; a type
                // other than SQL or Hana leaves it null and is checked again on the next read.
                if (_manager == null)
                    switch (ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            _manager = new ResourceManager(typeof(Resources.MSSQL));
                            break;

                        case DatabaseType.Hana:
                            _manager = new ResourceManager(typeof(HANA));
                            break;
                    }

                return _manager;
            }
        }

        /// <summary>
        /// Uses the current UI culture, and ResourceManager.GetString returns null when the name is
        /// absent from the chosen set.
        /// </summary>
        public static String GetResurce(string ResourceName)
        {
            return Manager.GetString(ResourceName);
        }
    }
}
