/*
 * Forwards production order calls to the wrapped productionorders object. GetByKey, Add and Update
 * make the call and then pass its name to Execute, running inline when Token is already in a
 * transaction or through SingleExecutionWithoutTransaction otherwise. GetAsXML and Cancel call
 * straight through.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    partial class ProductionOrdersSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ProductionOrders
    {
        public string GetAsXML()
        {
            var value = productionorders.GetAsXML();
            return value;
        }

        public bool GetByKey(int lAbsEntry)
        {

            int p = lAbsEntry;
            // Inside an open transaction for Token the steps run directly; otherwise the
            // transaction manager runs the same steps as one standalone execution and returns
            // their result.
            if (TransactionManager.InTransaction(Token))
            {
                var value = productionorders.GetByKey(p);
                Execute(OriginalSapObject, "GetByKey");
                return value;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>                 {
                    var value = productionorders.GetByKey(p);
                    Execute(OriginalSapObject, "GetByKey");
                    return value;
                }, Token);
            }
        }

        public int Add()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var value = productionorders.Add();
                // Execute runs after Add, and the value returned is Add's, not anything from
                // Execute.
                Execute(OriginalSapObject, "Add");
                return value;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>                 {
                    var value = productionorders.Add();
                    Execute(OriginalSapObject, "Add");
                    return value;
                }, Token);
            }
        }

        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var value = productionorders.Update();
                Execute(OriginalSapObject, "Update");
                return value;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var value = productionorders.Update();
                    Execute(OriginalSapObject, "Update");
                    return value;
                }, Token);
            }
        }

        public int Cancel()
        {
            // Unlike Add and Update, this skips the transaction check and Execute, so it runs at
            // once whatever Token's state.
            var value = productionorders.Cancel();
            return value;
        }

        public override void DisposeImp()
        {
            // The reference is cleared after release so later use sees null rather than a released
            // COM object.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

    }
}
