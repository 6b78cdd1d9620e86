/*
 * Static helpers that read a body or one header value from an HttpWebResponse, HttpResponseMessage
 * or ConnectionResult, plus a rewrite of server addresses to HTTPS; each header reader returns ""
 * when the header is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace CylaLia.Connection
{
    public class ConnectionTools
    {
        public static string GetContent(HttpWebResponse response)
        {
            string value;

            using (var reader = new System.IO.StreamReader(response.GetResponseStream()))
            {
                value = reader.ReadToEnd();
            }
            return value;
        }

        public static string GetHeaderValue(HttpWebResponse response, string headerName)
        {
            string value = "";
            // WebHeaderCollection.GetValues returns null for a missing header, hence the null
            // check; when a header has several values only the first is returned.
            var headerValue = response.Headers.GetValues(headerName);
            if (headerValue != null && headerValue.Length > 0)
            {
                value = headerValue[0];
            }
            return value;
        }

        public static string GetHeaderValue(ConnectionResult response, string headerName)
        {
            string value = "";
            if (response.Headers.ContainsKey(headerName))
            {
                value = response.Headers[headerName];
            }
            return value;
        }

        public static string GetContent(HttpResponseMessage response)
        {
            // Blocks on .Result until the whole body has been read.
            return response.Content.ReadAsStringAsync().Result;
        }

        public static string GetHeaderValue(HttpResponseMessage response, string headerName)
        {
            string value = "";
            IEnumerable<string> headerValue = null;
            if (response.Headers.TryGetValues(headerName, out headerValue))
            {
                // TryGetValues can yield several values for one header; only the first is kept.
                value = headerValue.First();
            }

            return value;
        }

        public static string CorrectServerAddress(string currentAddress)
        {
            if (currentAddress.Contains(":56001"))
            {
                currentAddress = currentAddress.Replace("http://", "https://");
            }
            return currentAddress;
        }
    }
}
