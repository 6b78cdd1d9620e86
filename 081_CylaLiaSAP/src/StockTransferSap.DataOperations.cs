/*
 * Forwards data operations on a stock transfer to the wrapped stocktransfer object. Add, GetByKey,
 * Update and Remove first check whether this instance's Token has an open transaction. If it does,
 * they call the wrapped method directly; otherwise they run the same call through
 * TransactionManager.SingleExecutionWithoutTransaction with that Token. On both paths, Execute is
 * called with OriginalSapObject and the operation's name right after the wrapped call, and the
 * wrapped result is returned unchanged. Cancel and Close skip both the transaction check and
 * Execute, and every method lets exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.Wrapper;
using Newtonsoft.Json;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class StockTransferSap : BaseCOMBridge, BaseLayer.DI.StockTransfer
    {
        /// <summary>
        /// Add, GetByKey, Update and Remove share one shape: the same body runs inline inside a
        /// transaction or wrapped outside one, so any edit must be made to both copies to keep the
        /// two paths alike.
        /// </summary>
        public int Add()
        {
            try
            {
                // The Token ties this object to a transaction; when one is open, the call joins it
                // instead of starting its own single execution.
                if (TransactionManager.InTransaction(this.Token))
                {
                    int returnValue = stocktransfer.Add();
                    // Execute runs only when the wrapped Add returned without throwing, and before
                    // the result reaches the caller.
                    Execute(OriginalSapObject, "Add");
                    return returnValue;
                }
                else
                {
                    // Whatever the lambda returns becomes this method's return value.
                    return TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        int returnValue = stocktransfer.Add();
                        Execute(OriginalSapObject, "Add");
                        return returnValue;
                    }, this.Token);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool GetByKey(int AbsEntry)
        {
            try
            {
                // The lambda below captures this local copy of the key.
                int _AbsEntry = AbsEntry;
                if (TransactionManager.InTransaction(this.Token))
                {
                    bool returnValue = stocktransfer.GetByKey(_AbsEntry);
                    Execute(OriginalSapObject, "GetByKey");
                    return returnValue;
                }
                else
                {
                    return TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        bool returnValue = stocktransfer.GetByKey(_AbsEntry);
                        Execute(OriginalSapObject, "GetByKey");
                        return returnValue;
                    }, this.Token);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public int Update()
        {
            try
            {
                if (TransactionManager.InTransaction(this.Token))
                {
                    int returnValue = stocktransfer.Update();
                    Execute(OriginalSapObject, "Update");
                    return returnValue;
                }
                else
                {
                    return TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        int returnValue = stocktransfer.Update();
                        Execute(OriginalSapObject, "Update");
                        return returnValue;
                    }, this.Token);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public int Remove()
        {
            try
            {
                if (TransactionManager.InTransaction(this.Token))
                {
                    int returnValue = stocktransfer.Remove();
                    Execute(OriginalSapObject, "Remove");
                    return returnValue;
                }
                else
                {
                    return TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        int returnValue = stocktransfer.Remove();
                        Execute(OriginalSapObject, "Remove");
                        return returnValue;
                    }, this.Token);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public int Cancel()
        {
            try
            {
                // Unlike Add or Update, Cancel calls the wrapped object directly whatever the
                // transaction state, with no Execute step afterwards.
                int returnValue = stocktransfer.Cancel();
                return returnValue;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public int Close()
        {
            try
            {
                // Close likewise bypasses the transaction check and Execute and hands back the
                // wrapped result as is.
                int returnValue = stocktransfer.Close();
                return returnValue;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
