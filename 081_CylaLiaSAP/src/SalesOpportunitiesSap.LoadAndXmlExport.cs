/*
 * Forwards lookup, close, XML export and file saving to the wrapped sales-opportunity object;
 * GetByKey and SaveToFile call Execute after the forwarded call, and disposal releases the COM
 * object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    partial class SalesOpportunitiesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.SalesOpportunities
    {
        public bool GetByKey(int OpprId)
        {
            var o = OpprId;
            // Inside an open transaction for Token the lookup runs directly; otherwise the same
            // steps run through SingleExecutionWithoutTransaction, whose bool result is returned.
            if (TransactionManager.InTransaction(Token))
            {
                var result = salesopportunities.GetByKey(o);

                // Execute is called after the lookup, and its outcome does not change the returned
                // lookup result.
                Execute(OriginalSapObject, "GetByKey");

                return result;
            }

            return TransactionManager.SingleExecutionWithoutTransaction<bool>(() =>
            {
                var result = salesopportunities.GetByKey(o);
                Execute(OriginalSapObject, "GetByKey");
                return result;
            }, Token);
        }

        public int Close()
        {
            var result = salesopportunities.Close();
            return result;
        }


        public string GetAsXML()
        {
            var result = salesopportunities.GetAsXML();
            return result;
        }

        public void SaveToFile(string FileName)
        {
            salesopportunities.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field stops this wrapper from holding on to the released reference.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return salesopportunities;
        }
    }
}
