/*
 * Passes transaction control for a token-identified connection to the SAPbobsCOM company object
 * that ConnectionHolder returns for that token. Starting, checking and ending a transaction each
 * look up the company and call it directly, with trace logging. Ending also times the call and
 * logs failures before rethrowing them. Database server and name are cached per token in a static
 * dictionary shared by all instances.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using NLog;
using SAPbobsCOM;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;

namespace CylaLia.Core.Connection
{
    public class TransactionInvoker : ITransactionInvoker
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Keyed by token, with null stored as the empty string; Item1 is the server and Item2 the
        /// company database. Entries are only added, so a token keeps the first pair read for it.
        /// </summary>
        private static ConcurrentDictionary<string, Tuple<string, string>> TokenInformations = new ConcurrentDictionary<string, Tuple<string, string>>();

        public TransactionInvoker()
        {
        }

        public void EndTransaction(StopTransactionType type, string token)
        {
            var tokenString = token == null ? "null" : token;
            logger.Log(LogLevel.Trace, $"PF Transaction Invoker: {nameof(EndTransaction)} | Type = {type}, Token = {tokenString}");
            var stopWatch = new Stopwatch();

            stopWatch.Start();
            try
            {
                var company = ConnectionHolder.GetCompany(token);

                // Only Commit maps to wf_Commit; every other StopTransactionType value rolls back.
                company.EndTransaction(type == StopTransactionType.Commit ? BoWfTransOpt.wf_Commit : BoWfTransOpt.wf_RollBack);
            }
            catch (Exception exception)
            {
                logger.Log(LogLevel.Error, exception, $"PF Transaction Invoker: {nameof(EndTransaction)} Error | Type = {type}, Token = {tokenString} ,Duration={stopWatch.ElapsedMilliseconds} ms");
                // Rethrows with the original stack; the finally block still logs the duration.
                throw;
            }

            finally
            {
                stopWatch.Stop();
                logger.Log(LogLevel.Trace, $"PF Transaction Invoker: {nameof(EndTransaction)} | Type = {type}, Token = {tokenString} ,Duration={stopWatch.ElapsedMilliseconds} ms");
            }
        }

        public DBInfo GetDatabaseInfo(string token)
        {
            // Null becomes the empty key because ConcurrentDictionary rejects null keys;
            // GetCompany below then receives "" rather than null.
            var token_id = "";

            if (token != null)
                token_id = token;

            Tuple<string, string> result = null;
            var isValueStored = TokenInformations.TryGetValue(token_id, out result);

            if (!isValueStored)
            {
                var company = ConnectionHolder.GetCompany(token_id);
                result = new Tuple<string, string>(company.Server, company.CompanyDB);
                // If another thread cached this token first, TryAdd returns false and this call
                // returns its own freshly read pair.
                TokenInformations.TryAdd(token_id, result);
            }

            DBInfo dBInfo = new DBInfo(result.Item1, result.Item2);

            return dBInfo;
        }

        public bool InTransaction(string token)
        {
            var tokenString = token == null ? "null" : token;
            var result = ConnectionHolder.GetCompany(token).InTransaction;
            logger.Log(LogLevel.Trace, $"PF Transaction Invoker: {nameof(InTransaction)} | Token = {tokenString} , InTransactionValue ={result}");

            return result;
        }

        public void StartTransaction(string token)
        {
            var tokenString = token == null ? "null" : token;
            logger.Log(LogLevel.Trace, $"PF Transaction Invoker: {nameof(StartTransaction)}| Token = {tokenString} ");
            ConnectionHolder.GetCompany(token).StartTransaction();
        }
    }
}
