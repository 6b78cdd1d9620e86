/*
 * Reads values from incoming Web API requests: query-string entries, a header's first value, a
 * named cookie, the client type sent in a clientType header, and the WMSConnection tied to the
 * token header. The connection lookup goes through a ConnectionManager taken from the RootWorkItem
 * service container.
 */
using OpenNETCF.IoC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;

namespace CylaLia.Base.Extensions.Http
{
    public static class HttpRequestMessageExtensions
    {
        public static Dictionary<String, String> GetQueryStrings(this HttpRequestMessage request)
        {
            // Keys compare case-insensitively, so two query keys that differ only in case make
            // ToDictionary throw.
            return request.GetQueryNameValuePairs()
                            .ToDictionary(kv => kv.Key, kv => kv.Value, StringComparer.OrdinalIgnoreCase);
        }

        public static string GetQueryString(this HttpRequestMessage request, string key)
        {
            var queryStrings = request.GetQueryNameValuePairs();
            if (queryStrings == null)
                return null;
            var match = queryStrings.FirstOrDefault(kv => string.Compare(kv.Key, key, StringComparison.InvariantCultureIgnoreCase) == 0);
            // When no key matches, match is the default pair with a null Value, so missing keys
            // and empty values both return null.
            if (string.IsNullOrEmpty(match.Value))
                return null;
            else
                return match.Value;
        }

        public static string GetHeader(this HttpRequestMessage request, string key)
        {
            IEnumerable<string> keys = null;
            if (!request.Headers.TryGetValues(key, out keys))
                return null;
            else
                return keys.First();
        }

        public static string GetCookie(this HttpRequestMessage request, string cookieName)
        {
            CookieHeaderValue cookie = request.Headers.GetCookies(cookieName).FirstOrDefault();
            if (cookie != null)
                return cookie[cookieName].Value;
            else
                return null;
        }

        public static CylaLia.Connection.WMSConnection GetWMSConnection(this HttpRequestMessage request,bool throwError = true)
        {
            var tokenValue = request.GetHeader("token");
            if (string.IsNullOrEmpty(tokenValue))
            {
                if (throwError)
                    throw new HttpRequestException("SAPConnectionError");
                return null;
            }
            // GetOrCreate reuses the registered ConnectionManager or creates one. With throwError
            // false, a missing or unknown token yields null instead of an exception.
            var wmsConnection = RootWorkItem.Services.GetOrCreate<CylaLia.Connection.ConnectionManager>().Get(tokenValue);

            if (wmsConnection == null && throwError)
                throw new HttpRequestException("SAPConnectionError");
            return wmsConnection;

        }

        public static ClientType GetClientType(this HttpRequestMessage request)
        {
            if (request == null)
                return ClientType.Empty;

            IEnumerable<string> definedHeaders = null;
            if (!request.Headers.TryGetValues("clientType", out definedHeaders))
                return ClientType.Empty;

            // Matching is exact and case-sensitive, so any unlisted string such as "desktop" maps
            // to Empty.
            switch(definedHeaders.First())
            {
                case "WindowsCE":
                    return ClientType.WindowsCE;
                case "PocketPC":
                    return ClientType.PocketPC;
                case "Desktop":
                    return ClientType.Desktop;
                case "MAUI_Android":
                    return ClientType.MAUI_Android;
                case "MAUI_iOS":
                    return ClientType.MAUI_iOS;
                case "MAUI_Windows":
                    return ClientType.MAUI_Windows;
                default:
                    return ClientType.Empty;
            }
        }


        /// <summary>
        /// Values are numbered explicitly, with Empty at 3 between the older and MAUI clients, so
        /// each number stays fixed whatever the declaration order.
        /// </summary>
        public enum ClientType
        {
            WindowsCE=0,
            PocketPC=1,
            Desktop=2,
            Empty=3,
            MAUI_Android=4,
            MAUI_iOS=5,
            MAUI_Windows=6
        }

    }

}
