/*
 * Returns the SQL text for a Query value by using the enum member's name as the key. IsHana
 * selects the HANA resource set, otherwise the MSSQL set is used.
 */
using System;
using System.Text;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries
{
    public class QueryBase
    {
        public static string GetQuery(Query type, bool IsHana)
        {
            try
            {
                if (IsHana)
                {
                    return HANAQueries.ResourceManager.GetString(type.ToString());
                }
                else
                {
                    return MSSQLQueries.ResourceManager.GetString(type.ToString());
                }
            }
            catch (Exception exc)
            {
                
                // Wraps any lookup failure in a new exception whose message carries the query
                // name. The original exception is kept as the inner exception.
                throw new Exception("Get Query Error (" + type.ToString() + ") - " + exc.Message, exc);
            }
        }
    }
}
