/*
 * Pairs a registered storage-unit transaction with the time it was last added or fetched, for idle
 * cleanup.
 */
using System;

namespace CylaLia.WMS.API.Services.SU
{
    public class SUTransactionData
    {
        public ISUTransaction Transaction
        {
            get; set;
        }
        public DateTime LastUsed
        {
            get; set;
        }
        public string GetID()
        {
            // Returns null when no transaction is set.
            return Transaction?.ID.ToString();
        }
    }
}
