/*
 * Supplies Json.NET settings that leave date-looking JSON strings as plain strings instead of
 * parsing them into dates.
 */
using Newtonsoft.Json;

namespace CylaLia.WMS.API.JsonTools
{
    public class DefaultJsonSettinsConverters
    {
        public static JsonSerializerSettings GetJsonSettings()
        {
            return new JsonSerializerSettings()
            {
                DateParseHandling = DateParseHandling.None
            };
        }
    }
}
