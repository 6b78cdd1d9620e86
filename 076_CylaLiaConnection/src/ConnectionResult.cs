/*
 * Holds a response's status code, body text and headers, filled by ServerConnection.ReadResponse;
 * Headers is created on first read, so it is never null and is filled through its indexer.
 */
using System.Collections.Generic;
using System.Net;

namespace CylaLia.Connection
{
    public class ConnectionResult
    {
        public HttpStatusCode StatusCode { get; set; }
        public string ResponseContent { get; set; }


        private Dictionary<string, string> _headers;

        public Dictionary<string, string> Headers
        {
            get
            {
                if (_headers == null)
                {
                    _headers = new Dictionary<string, string>();
                }
                return _headers;
            }
        }

    }
}
