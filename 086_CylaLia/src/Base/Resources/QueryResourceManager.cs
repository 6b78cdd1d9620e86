using System;

namespace CylaLia.Base.Resources
{
    /// <summary>
    /// The WMS server's query texts by name, from the MSSQLQueries resources beside it (a name with no text throws,
    /// as Core2's QueryResourceManager does).
    /// </summary>
    public class QueryResourceManager
    {
        public static string GetResource(string resourceName)
        {
            string retVal = MSSQLQueries.ResourceManager.GetString(resourceName, MSSQLQueries.Culture);
            if (retVal == null) throw new Exception(string.Format("resource {0} not found in rsx file", resourceName));
            return retVal;
        }
    }
}
