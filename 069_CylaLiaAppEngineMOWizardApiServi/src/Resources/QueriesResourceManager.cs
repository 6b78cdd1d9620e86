using CylaLia.Core2.Connection;
using System.Resources;

namespace CylaLia.AppEngine.MOWizard.Api.Resources
{
    /// <summary>
    /// The query texts by name, from the set of the company's database type (MSSQL.resx or HANA.resx).
    /// </summary>
    public static class QueriesResourceManager
    {
        private static ResourceManager _manager;

        internal static ResourceManager Manager =>
            _manager ?? (_manager = ConnectionHolder.DbType == DatabaseType.Hana ? new ResourceManager(typeof(HANA)) : new ResourceManager(typeof(MSSQL)));

        public static string GetResurce(string ResourceName)
        {
            return Manager.GetString(ResourceName);
        }
    }

    /// <summary>The HANA query texts (HANA.resx), found by QueriesResourceManager under this type's name.</summary>
    internal class HANA
    {
    }

    /// <summary>The SQL Server query texts (MSSQL.resx), found by QueriesResourceManager under this type's name.</summary>
    internal class MSSQL
    {
    }
}
