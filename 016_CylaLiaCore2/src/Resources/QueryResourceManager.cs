/*
 * Looks up named query texts in a resource set picked by the connection's database type, either
 * SQL Server or HANA. The ResourceManager is created on first access and then kept, so the DbType
 * read at that moment decides which set all later lookups use.
 */
using CylaLia.Core2.Resources;
using CylaLia.Core2.Connection;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Resources;
using System.Text;

namespace CylaLia.Core2.Resources
{
    public class QueryResourceManager
    {
        static ResourceManager _manager;

        internal static ResourceManager Manager
        {
            get
            {
                if (_manager == null)
                {
                    // Any other database type leaves _manager null, so the next read checks the
                    // type again.
                    switch (ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            _manager = new ResourceManager(typeof(MSSQLQueries));
                            break;
                        case DatabaseType.Hana:
                            _manager = new ResourceManager(typeof(SAPHanaQueries));
                            break;


                    }
                    
                }

                return _manager;
            }
        }

        public static string GetResurce(string ResourceName)
        {
            string retVal = Manager.GetString(ResourceName);
            // Throws when the name has no entry, rather than returning null.
            if (retVal == null) throw new Exception(string.Format("resource{0} not found in rsx file", ResourceName));
            return retVal;
        }
    }
}
