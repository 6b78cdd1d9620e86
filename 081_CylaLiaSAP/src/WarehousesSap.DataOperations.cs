/*
 * Wraps the warehouse object's data operations so that Add, Update, Remove and GetByKey run either
 * directly, when TransactionManager reports Token as inside a transaction, or otherwise as a
 * single delegate handed to SingleExecutionWithoutTransaction with Token. Each of those four calls
 * the matching warehouses member first, then passes OriginalSapObject and the operation name to
 * Execute, and returns the member's result. SaveXML and GetAsXML skip the transaction check, and
 * only SaveXML calls Execute.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    partial class WarehousesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Warehouses, IDisposable, IBaseSap
    {
        public int Add()
        {
            try
            {
                // The direct branch lets the call join the caller's open transaction, while the
                // else branch runs the same two steps through the manager and returns whatever the
                // delegate returns.
                if (TransactionManager.InTransaction(Token))
                {
                    var returnValue = warehouses.Add();
                    // Execute runs after Add with the operation name, so it sees the object after
                    // the call; its own result is ignored and Add's value is what comes back.
                    Execute(OriginalSapObject, "Add");

                    return returnValue;
                }
                else
                {
                    return TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        var returnValue = warehouses.Add();
                        Execute(OriginalSapObject, "Add");
                        return returnValue;
                    }, Token);
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows the original exception with its stack trace, so callers
                // see the failure from the warehouses call, Execute or the transaction manager
                // unchanged.
                throw;
            }
        }

        public int Update()
        {
            try
            {
                if (TransactionManager.InTransaction(Token))
                {
                    var returnValue = warehouses.Update();
                    Execute(OriginalSapObject, "Update");

                    return returnValue;
                }
                else
                {
                    return TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        var returnValue = warehouses.Update();
                        Execute(OriginalSapObject, "Update");
                        return returnValue;
                    }, Token);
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
                if (TransactionManager.InTransaction(Token))
                {
                    var returnValue = warehouses.Remove();
                    Execute(OriginalSapObject, "Remove");

                    return returnValue;
                }
                else
                {
                    return TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        var returnValue = warehouses.Remove();
                        Execute(OriginalSapObject, "Remove");
                        return returnValue;
                    }, Token);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The boolean from the lookup by WhsCode is returned as is, and Execute is still called
        /// when it is false.
        /// </summary>
        public bool GetByKey(string WhsCode)
        {
            try
            {
                if (TransactionManager.InTransaction(Token))
                {
                    var returnValue = warehouses.GetByKey(WhsCode);
                    Execute(OriginalSapObject, "GetByKey");

                    return returnValue;
                }
                else
                {
                    return TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        var returnValue = warehouses.GetByKey(WhsCode);
                        Execute(OriginalSapObject, "GetByKey");
                        return returnValue;
                    }, Token);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// FileName is passed by ref, so any value the underlying call assigns flows back to the
        /// caller.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            try
            {
                warehouses.SaveXML(ref FileName);
                Execute(OriginalSapObject, "SaveXML");
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string GetAsXML()
        {
            try
            {
                // Returns the underlying XML directly, with no Execute call or transaction
                // handling.
                return warehouses.GetAsXML();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
