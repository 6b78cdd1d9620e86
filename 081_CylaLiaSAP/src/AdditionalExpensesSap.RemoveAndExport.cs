/*
 * Wraps an additional-expenses object. Remove and GetByKey run directly when a transaction is open
 * for Token; otherwise they run as a single execution through the transaction manager. After
 * Remove, GetByKey and SaveToFile, Execute is called with the original object and the operation
 * name. Close and GetAsXML pass straight through without it.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    internal partial class AdditionalExpensesSap : BaseCOMBridge, AdditionalExpenses, IDisposable, IBaseSap
    {
        public int Remove()
        {
            // Both branches run the same body; the check only decides whether it needs its own
            // execution scope under Token.
            if (TransactionManager.InTransaction(Token))
            {
                int result;
                result = additionalexpenses.Remove();
                Execute(OriginalSapObject, "Remove");
                return result;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                int result;
                result = additionalexpenses.Remove();
                Execute(OriginalSapObject, "Remove");
                return result;
            }, Token);
        }

        public bool GetByKey(int ExpnsCode)
        {
            // Copied into a local that the lambda below captures.
            int expnsCode = ExpnsCode;
            if (TransactionManager.InTransaction(Token))
            {
                bool result;
                result = additionalexpenses.GetByKey(expnsCode);
                Execute(OriginalSapObject, "GetByKey");
                return result;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                bool result;
                result = additionalexpenses.GetByKey(expnsCode);
                Execute(OriginalSapObject, "GetByKey");
                return result;
            }, Token);
        }

        public int Close()
        {
            return additionalexpenses.Close();
        }

        public string GetAsXML()
        {
            return additionalexpenses.GetAsXML();
        }

        public void SaveToFile(string FileName)
        {
            // Unlike Remove and GetByKey, this runs without any transaction check.
            additionalexpenses.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }

        public override void DisposeImp()
        {
            // Clearing the field after release leaves no reference to the freed COM object.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
    }
}
