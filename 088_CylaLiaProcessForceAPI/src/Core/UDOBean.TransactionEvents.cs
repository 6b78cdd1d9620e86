/*
 * Reacts to the transaction notifications of the connection this UDO object belongs to, and
 * ignores any notification carrying another token. The before-commit handler runs an overridable
 * hook once and then unsubscribes itself. The closed handler decides whether the object was added
 * or changed, hands that to print handling, and runs the success or failure hooks. It then clears
 * the transaction context and detaches all three handlers.
 */
using CylaLia.AppEngine.EventBus;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.PrintLabels.Data;
using Newtonsoft.Json;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.ProcessForce.API.Core
{
    /// <summary>
    /// Base class for all UDO
    /// </summary>
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean

    {
        /// <summary>
        /// Event fired by connection
        /// </summary>
        /// <param name="token">Connection token</param>
        /// <param name="eventargs">Event detail <see cref="TransactionNotifyEventArgs"/></param>
        internal void ConnectionHolder_BeforeCommitTransaction(string token, TransactionNotifyEventArgs eventargs)
        {
            // Handlers are attached per object, so this token check keeps an object from reacting
            // to another connection's transaction.
            if (Token != token)
                return;
            try
            {
                OnBeforeCommitTransaction(eventargs);
            }
            finally
            {
                // The handler is removed in finally, even if the hook throws, so it fires at most
                // once for each subscription.
                TransactionManager.GetTransactionContext(Token).BeforeCommitTransaction -= ConnectionHolder_BeforeCommitTransaction;
            }
        }

        /// <summary>
        /// Called before the transaction of this object's connection is committed.
        /// </summary>
        /// <param name="eventargs">Arguments</param>
        public virtual void OnBeforeCommitTransaction(TransactionNotifyEventArgs eventargs)
        {
        }

        #region TransactionHandling

        #region Closing

        /// <summary>
        /// Event fired by connection
        /// </summary>
        /// <param name="token">Connection token</param>
        /// <param name="eventargs">Event details</param>
        internal void ConnectionHolder_TransactionClosed(string token, TransactionNotifyEventArgs eventargs)
        {
            if (Token != token)
                return;
            try
            {
                if (eventargs.Success)
                {
                    ActionEnum action;
                    // For example, a Document with addedKey 15 counts as Add, while a Document
                    // with no added key counts as OnChange.
                    if ((this.DocumentType == UDOTypes.Document) && this.addedKey != null && this.addedKey > 0)
                    {
                        action = ActionEnum.Add;
                    }
                    else if ((this.DocumentType == UDOTypes.MasterData) && !string.IsNullOrEmpty(this.addedKey))
                    {
                        action = ActionEnum.Add;
                    }
                    else
                    {
                        action = ActionEnum.OnChange;
                    }

                    // The UDO code fills both of the first two arguments, and the document entry
                    // is passed as text.
                    this.HandlePrintRequest(this.UDOCode, this.UDOCode, Convert.ToString(getDocEntry()), action);
                    OnCloseTransactionSuccess();
                }
                else
                {
                    OnCloseTransactionFailed(eventargs);
                    // After a failed transaction, SupportedMethod goes back to the value saved
                    // before the transaction.
                    SupportedMethod = _originalSupportedMethod.Value;
                }
            }
            finally
            {
                // All three subscriptions are dropped here, whatever the outcome, so a later
                // transaction on the same token does not call this object.
                _tcontext = null;
                TransactiionContext tr = TransactionManager.GetTransactionContext(Token);
                tr.BeforeCommitTransaction -= new TransactionNotifyDelegate(ConnectionHolder_BeforeCommitTransaction);
                tr.TransactionClosed -= new TransactionNotifyDelegate(ConnectionHolder_TransactionClosed);
                tr.NotifyOnFailTransaction -= new TransactionNotifyDelegate(ConnectionHolder_NotifyOnFailTransaction);
            }
        }

        /// <summary>
        /// The base version passes SAPdata to the memory release helper and then nulls it, so the
        /// released object is not used again.
        /// </summary>
        protected virtual void OnCloseTransactionSuccess()
        {
            CylaLia.Core.DI.Tools.Memory.ReleaseComObject(SAPdata);
            SAPdata = null;
        }
        #endregion Closing
        #endregion
    }
}
