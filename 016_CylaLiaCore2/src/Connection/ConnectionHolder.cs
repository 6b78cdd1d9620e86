/*
 * Static facade that forwards token-keyed company lookups, company-date conversion and transaction
 * control to the base layer's connection and transaction managers. It also holds process-wide
 * static settings, such as database type and data-layer availability, which every caller shares.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Tools;
using System;
using System.Collections.Generic;
using System.Threading;
using PostSharp.Patterns.Diagnostics;
using System.Diagnostics;

namespace CylaLia.Core2.Connection
{
    public class ConnectionHolder
    {
        public static bool InitializeEventWatcher = false;
        public static DatabaseType DbType = DatabaseType.SQL;
        public static string connType;
        public static SynchronizationContext Threadcontext;
        public ConnectionHolder()
        {
        }

        /// <summary>
        /// The current local time (DateTime.Now) is converted to the company's date for the given
        /// token.
        /// </summary>
        public static DateTime GetCompanyDate(string Token)
        {
            return CylaLia.Core2.Tools.DateAndTimeConversionsToolClass.GetCompanyDate(DateTime.Now, Token);
        }

        /// <summary>
        /// Read from the base layer loader on every access instead of being cached here.
        /// </summary>
        public static ConnectionType ConType
        {
            get
            {
                return CylaLiaBaseLayer.Loader.ConnectionType;
            }
        }

        public static Company GetCompany(string Token)
        {
            return ConnectionManager.GetCompany(Token);
        }
        public static string GetTokenByCmpany(Company company)
        {
            return ConnectionManager.GetTokenByCompany(company);
        }
        /// <summary>
        /// The attribute hides this dictionary from debugger variable windows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        static Dictionary<string, bool> transactionModes = new Dictionary<string, bool>();
        private static Dictionary<string, bool> TransactionModes
        {
            get { return transactionModes; }
            set { transactionModes = value; }
        }
        public static void StartTransaction(string token)
        {
            TransactionManager.StartTransaction(token);
        }
        public static void EndTransaction(string token, BoWfTransOpt type)
        {
            // Only wf_Commit maps to Commit; every other option value, not just an explicit
            // rollback, ends the transaction with a rollback.
            var stopTrType = type == BoWfTransOpt.wf_Commit ? StopTransactionType.Commit : StopTransactionType.Rollback;
            TransactionManager.EndTransaction(stopTrType, token);
        }
        public static bool InTransaction(string token)
        {
            return TransactionManager.InTransaction(token);
        }
        /// <summary>
        /// Defaults to true and is shared by the whole process.
        /// </summary>
        static bool canUseDataLayer = true;
        public static bool CanUseDataLayer
        {
            get
            {
                return canUseDataLayer;
            }
            set { canUseDataLayer = value; }
        }
    }
}
