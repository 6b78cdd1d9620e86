/*
 * Coordinates storage-unit transactions: a caller registers one to get its ID, fetches it by that
 * ID while working, and then calls Complete. Complete validates the transaction and runs the
 * function registered for its TransactionWMS kind. A handler must be registered for a kind before
 * Complete is called for it. Failures come back as HTTP 500 responses carrying a plain-text
 * message, not as exceptions. FreeUnusedTransactions drops transactions that have been idle longer
 * than a given number of minutes.
 */
using CylaLia.Connection;
using CylaLia.Tools.CustomConfig;
using CylaLia.Tools.Documents;
using CylaLia.Tools.Translations;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace CylaLia.WMS.API.Services.SU
{
    public class SUTransactionService : ISUTransactionService
    {
        private static Logger _log = LogManager.GetLogger("SUTransactionService");
        /// <summary>
        /// Static, so it is shared by every instance; only cleanup takes it, not register, get or
        /// complete.
        /// </summary>
        private static readonly object _lock = new object();
        private ISUTransactionRepository _repository;
        /// <summary>
        /// Holds one function per TransactionWMS kind. The connection, translator and config reader
        /// reach the function at Complete time, not at registration.
        /// </summary>
        private ConcurrentDictionary<TransactionWMS, Func<ISUTransaction, WMSConnection, Translator, ICustomConfigReaderDB, HttpResponseMessage>> _handlers = new ConcurrentDictionary<TransactionWMS, Func<ISUTransaction, WMSConnection, Translator, ICustomConfigReaderDB, HttpResponseMessage>>();

        public SUTransactionService(ISUTransactionRepository repository)
        {
            _repository = repository;
        }
        public string RegisterTransaction(ISUTransaction transaction) => _repository.Add(transaction);
        public ISUTransaction GetTransaction(string transactionGuid) => _repository.Get(transactionGuid);

        private void UnRegisterTransaction(string transactionGuid) => _repository.Delete(transactionGuid);
        /// <summary>
        /// maxIdleTime is in minutes. Example: LastUsed 10:00, now 10:31, limit 30 gives 31 &gt;
        /// 30, so the transaction is removed; at exactly 10:30 it stays.
        /// </summary>
        public void FreeUnusedTransactions(int maxIdleTime)
        {
            var release = 0;
            lock (_lock)
            {
                // IDs are collected first and removed after the scan, so the repository's values
                // are not changed while they are being enumerated.
                var toDelete = new List<string>();
                var now = DateTime.Now;
                foreach (var transaction in _repository.GetAllTransactionData())
                {
                    if ((now - transaction.LastUsed).TotalMinutes > maxIdleTime)
                    {
                        toDelete.Add(transaction.GetID());
                    }
                }
                foreach (var item in toDelete)
                {
                    UnRegisterTransaction(item);
                    release++;
                }
            }
            _log.Info("Released {0} transactions", release);
        }

        public HttpResponseMessage Complete(
            string transactionGuid, 
            WMSConnection connection, 
            Translator translator,
            ICustomConfigReaderDB customConfigReader)
        {
            // An unknown or released ID yields null and is reported as an error response.
            var transaction = GetTransaction(transactionGuid);
            if (transaction == null)
            {
                var msg = $"Transaction {transactionGuid} not found";
                _log.Error(msg);
                return GetHttpErrorResponse(msg);
            }
            // Validation runs before the handler lookup, so an invalid transaction reports its
            // validation message even when no handler exists. Complete does not unregister the
            // transaction; only idle cleanup removes it.
            if (!transaction.Validate(out string validateMsg))
            {
                return GetHttpErrorResponse(validateMsg);
            }
            if (!_handlers.TryGetValue(transaction.TransactionWMS, out var function))
            {
                var msg = $"Handler for {transaction.TransactionWMS} not found";
                _log.Error(msg);
                return GetHttpErrorResponse(msg);
            }
            return function.Invoke(transaction, connection, translator, customConfigReader);
        }

        private static HttpResponseMessage GetHttpErrorResponse(string msg) => new HttpResponseMessage(HttpStatusCode.InternalServerError)
        { Content = new StringContent(msg) };

        public void RegisterHandler(TransactionWMS transaction, Func<ISUTransaction, WMSConnection, Translator, ICustomConfigReaderDB, HttpResponseMessage> function)
        {
            // TryAdd keeps the first function, so registering a second one for the same kind is
            // silently ignored.
            _handlers.TryAdd(transaction, function);
        }
    }
}
