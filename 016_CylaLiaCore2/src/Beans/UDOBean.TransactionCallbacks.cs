/*
 * Handles the end of the transaction that matches this bean's token. On success it works out from
 * addedKey whether the object was newly added, raises a print-label request and an object-changed
 * event, then releases the COM data. On failure it clears the key and releases the data. Either
 * way, the three transaction handlers are detached in the finally block.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.Core2.DI.Tools;
using CylaLia.Core2.PrintLabels;
using CylaLia.Core2.PrintLabels.Data;
using NLog;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.Beans
{
    public abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean
    {
        public virtual void OnBeforeCommitTransaction(TransactionNotifyEventArgs eventargs)
        {
        }

        private void ConnectionHolder_TransactionClosed(string token, TransactionNotifyEventArgs eventargs)
        {
            // Closings for other tokens return here, before the finally block, so the handlers
            // stay attached.
            if (Token != token) return;
            try
            {
                if (eventargs.Success)
                {
                    var isNew = false;
                    // Documents count as new when the key is a positive number, and master data
                    // when it is a non-empty string. For example, a document key of 15 gives Add,
                    // while null gives OnChange.
                    if (DocumentType == UDOTypes.Document)
                        isNew = (dynamic) addedKey != null && (dynamic) addedKey > 0;
                    else if (DocumentType == UDOTypes.MasterData)
                        isNew = !string.IsNullOrEmpty((dynamic) addedKey);

                    var printlabelAction = isNew ? ActionEnum.Add : ActionEnum.OnChange;
                    HandlePrintRequest(UDOCode, UDOCode, Convert.ToString(getDocEntry()), printlabelAction);
                    CoreManager.OnObjectChanged(this, new ObjectActionEventArgs(UDOCode, isNew ? ActionType.Added : ActionType.Updated));
                    OnCloseTransactionSuccess();
                }
                else
                    OnCloseTransactionFailed(eventargs);
            }
            finally
            {
                TransactiionContext context = TransactionManager.GetTransactionContext(Token);
                context.BeforeCommitTransaction -= ConnectionHolder_BeforeCommitTransaction;
                context.TransactionClosed -= ConnectionHolder_TransactionClosed;
                context.NotifyOnFailTransaction -= ConnectionHolder_NotifyOnFailTransaction;
            }
        }

        protected virtual void OnCloseTransactionSuccess()
        {
            Memory.ReleaseComObject(SAPdata);
            SAPdata = null;
        }

        public virtual void OnCloseTransactionFailed(TransactionNotifyEventArgs eventargs)
        {
            // Clearing the key keeps a failed add from making a later close count as new.
            addedKey = null;
            Memory.ReleaseComObject(SAPdata);
            SAPdata = null;
        }
    }
}
