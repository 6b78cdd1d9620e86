/*
 * Store for storage-unit transactions addressed by GUID string: list their data, get or delete
 * one, and add one, which returns a string.
 */
using CylaLia.Connection;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Services.SU
{
    public interface ISUTransactionRepository
    {
        IEnumerable<SUTransactionData> GetAllTransactionData();
        ISUTransaction Get(string transactionGuid);
        string Add(ISUTransaction transaction);

        void Delete(string transactionGuid);
    }
}
