using CylaLia.Core.Connection;
using System.Resources;

namespace CylaLia.AppEngine.MRPPlugin.Resources
{
    /// <summary>
    /// The plug-in's query texts by name, from the set of the company's database type (MSSQL.resx or HANA.resx).
    /// </summary>
    public static class ResourceMenager
    {
        private static ResourceManager _manager;

        internal static ResourceManager Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = ConnectionHolder.DbType == DatabaseType.Hana ? new ResourceManager(typeof(HANA)) : new ResourceManager(typeof(MSSQL));
                }

                return _manager;
            }
        }

        public static string GetResurce(string ResourceName)
        {
            return Manager.GetString(ResourceName);
        }
    }

    /// <summary>The HANA query texts (HANA.resx), found by ResourceMenager under this type's name.</summary>
    internal class HANA
    {
    }

    /// <summary>The SQL Server query texts (MSSQL.resx), found by ResourceMenager under this type's name.</summary>
    internal class MSSQL
    {
    }
}
