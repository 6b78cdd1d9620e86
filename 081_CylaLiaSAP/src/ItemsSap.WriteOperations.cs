/*
 * Write operations of the item wrapper hand each call to the wrapped items object. For SaveXML,
 * Update and Remove, they then pass the operation name to Execute together with OriginalSapObject.
 * Update and Remove first check whether Token has an open transaction: if so, both steps run
 * inline; otherwise they run as a lambda handed to TransactionManager with Token. Cancel and Close
 * only delegate and return the result, and DisposeImp releases the underlying COM object.
 */
using System;

using CylaLia.SAP.BaseCom;

using CylaLia.SAP.Common;
using CylaLia.BaseLayer.Connection.Transactions;

namespace CylaLia.SAP
{
    internal partial class ItemsSap : BaseCOMBridge, BaseLayer.DI.Items
    {
        public void SaveXML(ref string FileName)
        {
            
            items.SaveXML(ref FileName);
            // Runs after the save call returns, so FileName, being passed by ref, may already hold
            // a value changed by that call.
            Execute(OriginalSapObject, "SaveXML");
            
        }

        
        public int Update()
        {
             
            int r;
            // With a transaction already open for Token, both steps run directly; otherwise they
            // are wrapped and run through the manager.
            if (TransactionManager.InTransaction(Token))
            {
                r = items.Update();
                Execute(OriginalSapObject, "Update");
            }
            else
            {
                r = TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        int r2 = items.Update();
                        Execute(OriginalSapObject, "Update");
                        // The lambda returns the item's result code, and r takes whatever
                        // SingleExecutionWithoutTransaction returns.
                        return r2;
                    }, Token);
            }
            
            return r;

        }

        
        public int Remove()
        {
            
            int r;
            if (TransactionManager.InTransaction(Token))
            {
                r = items.Remove();
                Execute(OriginalSapObject, "Remove");
            }
            else
            {
                r = TransactionManager.SingleExecutionWithoutTransaction(() =>
                                                                             {
                                                                                int r2 = items.Remove();
                                                                                Execute(OriginalSapObject, "Remove");
                                                                                return r2;
                                                                             }, Token);
            }
            
            return r;

        }


        
        public int Cancel()
        {
            
            // Unlike Update and Remove, no transaction check and no Execute call are made here.
            int r =  items.Cancel();
            
            return r;

        }


        
        public int Close()
        {
            
            int r = items.Close();
            
            return r;

        }

        
        public override void DisposeImp()
        {
            
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field after release keeps later code from reaching the released COM
            // object through it.
            OriginalSapObject = null;
            
        }
    }
}
