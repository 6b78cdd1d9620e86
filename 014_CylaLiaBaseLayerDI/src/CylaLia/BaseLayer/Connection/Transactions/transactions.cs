/*
 * Declares transaction control keyed by a token string. ITransactionInvoker starts, ends and
 * queries a transaction per token, and StopTransactionType chooses commit or rollback when one
 * ends. The delegates carry notifications that name their token or sender.
 */
using PostSharp.Patterns.Diagnostics;
using System;
namespace CylaLia.BaseLayer.Connection.Transactions
{
    #region EventDelegate
    public delegate void TransactionNotifyDelegate(string Token, TransactionNotifyEventArgs eventargs);
    public delegate void LockGrantedDelegate(object sender, LockGrantedEventArgs e);
    #endregion

    #region Enum

    public enum StopTransactionType
    {
        Commit = 0,
        Rollback = 1
    }
    #endregion
}
namespace CylaLia.BaseLayer.Connection.Transactions
{
    using PostSharp.Patterns.Diagnostics;

    public interface ITransactionInvoker
    {
        void StartTransaction(string Token);
        void EndTransaction(StopTransactionType type, string token);
        bool InTransaction(string token);
        DBInfo GetDatabaseInfo(string token);
    }
}
