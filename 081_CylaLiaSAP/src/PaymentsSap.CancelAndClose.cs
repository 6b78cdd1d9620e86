/*
 * Forwards payment-document operations to the wrapped SAP payments object, following SaveXML and
 * Remove with an Execute call on the original SAP object. Remove runs inline when Token already
 * has a transaction and otherwise goes through SingleExecutionWithoutTransaction. Cancel and Close
 * return the wrapped result without Execute.
 */
using System;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.Common;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using Payments = CylaLia.BaseLayer.DI.Payments;

namespace CylaLia.SAP
{
    internal partial class PaymentsSap : BaseCOMBridge, Payments
    {
        public void SaveXML(ref string FileName)
        {
            payments.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        public int Remove()
        {
            // Inside an open transaction, the removal and its Execute call run directly, so no
            // second execution scope is opened.
            if (TransactionManager.InTransaction(Token))
            {
                var removed = payments.Remove();
                Execute(OriginalSapObject, "Remove");
                return removed;
            }

            int result = TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var remove = payments.Remove();
                Execute(OriginalSapObject, "Remove");
                return remove;
            }, Token);

            return result;
        }

        public int Cancel()
        {
            int result = payments.Cancel();
            return result;
        }

        public int Close()
        {
            int result = payments.Close();
            return result;
        }

        public override void DisposeImp()
        {
            // The COM object is released first and then the reference is set to null.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return payments;
        }
    }
}
