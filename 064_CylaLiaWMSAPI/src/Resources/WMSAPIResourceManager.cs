/*
 * Looks up query text by name from one of two resource sets, one for HANA and one for SQL Server.
 */
using System.Resources;



namespace CylaLia.WMS.API.Resources
{
    public class WMSAPIResourceManager
    {
        private static ResourceManager _managerHana { get; set; }
        private static ResourceManager _managerSQL { get; set; }
        /// <summary>
        /// Both managers are built once, before the class is first used, and every lookup shares
        /// them.
        /// </summary>
        static WMSAPIResourceManager()
        {
            _managerHana = new ResourceManager(typeof(HANAWMSAPIQueries));
            _managerSQL = new ResourceManager(typeof(MSSQLWMSAPIQueries));
        }
        public static string GetResource(bool isHana, string resourceName)
        {
            if (isHana)
                return _managerHana.GetString(resourceName);
           else
                return _managerSQL.GetString(resourceName);
        }
    }
}
