/*
 * Wraps an SAP VAT group COM object behind the CylaLia VatGroups interface, exposing update,
 * removal, XML export and saving to a file. Update and Remove run the same steps inline when Token
 * is already in a transaction, and otherwise hand them to
 * TransactionManager.SingleExecutionWithoutTransaction with Token. After each write and after
 * SaveToFile, Execute receives OriginalSapObject and the operation's name.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;

using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    internal partial class VatGroupsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.VatGroups
    {
        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                // The SAP return code, zero on success, is kept and returned after Execute runs,
                // whatever its value.
                int result = vatgroups.Update();

                Execute(OriginalSapObject, nameof(Update));

                return (result);
            }
            else
            {
                return
                TransactionManager.SingleExecutionWithoutTransaction<int>
                   (delegate ()
                   {
                       int result = vatgroups.Update();

                       Execute(OriginalSapObject, nameof(Update));

                       return (result);
                   }, Token);
            }
        }

        public int Remove()
        {
            if (TransactionManager.InTransaction(Token))
            {
                int result = vatgroups.Remove();

                Execute(OriginalSapObject, nameof(Remove));

                return (result);
            }
            else
            {
                return
                TransactionManager.SingleExecutionWithoutTransaction<int>
                   (delegate ()
                   {
                       int result = vatgroups.Remove();

                       Execute(OriginalSapObject, nameof(Remove));

                       return (result);
                   }, Token);
            }
        }

        public string GetAsXML()
        {
            return vatgroups.GetAsXML();
        }

        public void SaveToFile(string FileName)
        {
            vatgroups.SaveToFile(FileName);

            Execute(OriginalSapObject, nameof(SaveToFile));
        }

        public override void DisposeImp()
        {
            // Clearing the field after release means later use through this wrapper sees null, not
            // a released object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            // Returns the vatgroups field rather than OriginalSapObject.
            return vatgroups;
        }
    }
}
