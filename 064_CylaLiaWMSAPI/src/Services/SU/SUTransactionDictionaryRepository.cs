/*
 * Keeps storage-unit transactions in memory, keyed by GUID string, in a ConcurrentDictionary that
 * concurrent requests can share. Add creates the key, writes it onto the transaction and stamps
 * LastUsed. Get refreshes that stamp, so a transaction in active use escapes idle cleanup. Delete
 * with an unknown key does nothing, and Get with one returns null.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Services.SU
{
    public class SUTransactionDictionaryRepository : ISUTransactionRepository
    {
        private ConcurrentDictionary<string, SUTransactionData> _transactions = new ConcurrentDictionary<string, SUTransactionData>();
        public string Add(ISUTransaction transaction)
        {
            Guid guid = Guid.NewGuid();
            // The GUID is stored on the transaction itself, so SUTransactionData.GetID later
            // returns the same string that serves as the key.
            transaction.ID = guid;
            string id = guid.ToString();
            var suTransactionData = new SUTransactionData()
            {
                Transaction = transaction,
                LastUsed = DateTime.Now,
            };
            _transactions.TryAdd(id, suTransactionData);

            return id;
        }

        public void Delete(string transactionGuid)
        {
            _transactions.TryRemove(transactionGuid, out SUTransactionData result);
        }

        public ISUTransaction Get(string transactionGuid)
        {
            ISUTransaction result = null;
            if (_transactions.TryGetValue(transactionGuid, out SUTransactionData transactionData))
            {
                transactionData.LastUsed = DateTime.Now;
                result = transactionData.Transaction;
            }

            return result;
        }
        public IEnumerable<SUTransactionData> GetAllTransactionData() => _transactions.Values;
    }
}
