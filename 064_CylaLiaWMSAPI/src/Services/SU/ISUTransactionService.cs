/*
 * Service contract for storage-unit transactions: register one for a string id, fetch it by that
 * id, complete it into an HTTP response, free ones idle past a limit, and register a completion
 * handler per TransactionWMS kind.
 */
using CylaLia.Tools.CustomConfig;
using CylaLia.Connection;
using CylaLia.Tools.Documents;
using CylaLia.Tools.Translations;
using System;
using System.Net.Http;

namespace CylaLia.WMS.API.Services.SU
{
    public interface ISUTransactionService
    {
        string RegisterTransaction(ISUTransaction transaction);
        ISUTransaction GetTransaction(string transactionGuid);
        HttpResponseMessage Complete(string transactionGuid, WMSConnection connection, Translator translator, ICustomConfigReaderDB customConfigReader);
        void FreeUnusedTransactions(int maxIdleTime);
        /// <summary>
        /// The handler takes the same inputs as Complete, except that it gets the transaction
        /// object in place of its GUID.
        /// </summary>
        void RegisterHandler(TransactionWMS transaction, Func<ISUTransaction, WMSConnection, Translator, ICustomConfigReaderDB, HttpResponseMessage> function);
    }
}
