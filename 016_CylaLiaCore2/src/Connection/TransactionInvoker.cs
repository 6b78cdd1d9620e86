/*
 * Routes transaction start, commit or rollback and status checks for a token to the company
 * connection from ConnectionHolder.GetCompany. Each token's server and company database names are
 * cached in a static dictionary shared by all instances, filled on first lookup.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace CylaLia.Core2.Connection
{
    [Log]
    public class TransactionInvoker : ITransactionInvoker
    {
        private static ConcurrentDictionary<string, Tuple<string, string>> TokenInformations;

        public void EndTransaction(StopTransactionType type, string token)
        {
            // Rollback maps to wf_RollBack; any other type commits.
            ConnectionHolder.GetCompany(token).EndTransaction(type == StopTransactionType.Rollback ? BoWfTransOpt.wf_RollBack : BoWfTransOpt.wf_Commit);
        }

        public DBInfo GetDatabaseInfo(string token)
        {
            // A null token becomes the empty string, because ConcurrentDictionary rejects null
            // keys.
            var safeToken = "";
            if (token != null)
                safeToken = token;
            Tuple<string, string> cachedDatabaseInfo;
            var tokenWasInDictionary = TokenInformations.TryGetValue(safeToken, out cachedDatabaseInfo);
            if (!tokenWasInDictionary)
            {
                var company = ConnectionHolder.GetCompany(safeToken);
                cachedDatabaseInfo = new Tuple<string, string>(company.Server, company.CompanyDB);
                // If another thread added this key first, TryAdd keeps that entry, and this call
                // still returns the values it just read.
                TokenInformations.TryAdd(safeToken, cachedDatabaseInfo);
            }
            return new DBInfo(cachedDatabaseInfo.Item1, cachedDatabaseInfo.Item2);
        }

        public bool InTransaction(string token)
        {
            return ConnectionHolder.GetCompany(token).InTransaction;
        }

        public void StartTransaction(string Token)
        {
            ConnectionHolder.GetCompany(Token).StartTransaction();
        }

        static TransactionInvoker()
        {
            TokenInformations = new ConcurrentDictionary<string, Tuple<string, string>>();
        }
    }
}
