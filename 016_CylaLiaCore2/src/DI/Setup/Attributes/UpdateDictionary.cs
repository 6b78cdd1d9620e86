/*
 * Sealed attribute pairing a refresh interval with a query, both supplied through its constructor.
 */
using System;

namespace CylaLia.Core2.DI.Setup.Attributes
{
    public sealed class UpdateDictionary : Attribute
    {
        /// <summary>
        /// The constructor always overwrites this default.
        /// </summary>
        public long RefreshInterval = 10000;
        public string Query = string.Empty;

        public UpdateDictionary(long refreshInterval, string query)
        {
            this.Query = query;
            this.RefreshInterval = refreshInterval;
        }
    }
}
