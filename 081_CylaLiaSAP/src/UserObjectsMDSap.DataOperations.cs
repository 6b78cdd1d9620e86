/*
 * Runs lookup, update and removal on a wrapped user-object metadata object, either inside the
 * transaction already open for Token or through a one-off execution from the transaction manager
 * when none is open. In both paths, Execute is called with OriginalSapObject and the operation
 * name right after the underlying call. SaveXML and GetAsXML pass straight through to the wrapped
 * object, and DisposeImp releases the COM object.
 */
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    partial class UserObjectsMDSap:BaseCom.BaseCOMBridge,BaseLayer.DI.UserObjectsMD
    {
        public bool GetByKey(string Code)
        {
            var returnValue = false;
            // The delegate below captures this local rather than the parameter.
            string codeCopy = Code;
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                // Execute runs after the lookup, and the result it returns is the lookup's own.
                returnValue = userobjectsmd.GetByKey(codeCopy);
                Execute(OriginalSapObject, "GetByKey");
                return returnValue;

            }
            // No transaction is open for Token, so the same two steps run through
            // SingleExecutionWithoutTransaction, and the delegate's value is returned.
            returnValue = BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<bool>(delegate()
            {
                var innerReturnValue = userobjectsmd.GetByKey(codeCopy);
                Execute(OriginalSapObject, "GetByKey");
                return innerReturnValue;
            }, Token);

            return returnValue;
        }

        public int Update()
        {
            int returnValue;
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                // The int code from the wrapped Update is returned unchanged in both paths.
                returnValue = userobjectsmd.Update();
                Execute(OriginalSapObject, "Update");

                return returnValue;

            }
            returnValue = BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(delegate()
            {
                var innerRetunValue = userobjectsmd.Update();
                Execute(OriginalSapObject, "Update");

                return innerRetunValue;
            }, Token);

            return returnValue;
        }

        public int Remove()
        {
            int returnValue;
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                returnValue = userobjectsmd.Remove();
                Execute(OriginalSapObject, "Remove");
                return returnValue;

            }
            returnValue = BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(delegate()
            {
                var innerReturnValue = userobjectsmd.Remove();
                Execute(OriginalSapObject, "Remove");
                return innerReturnValue;
            }, Token);
            return returnValue;
        }

        public void SaveXML(ref string FileName)
        {
            userobjectsmd.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        public string GetAsXML()
        {
            // No Execute step follows this call, unlike the other operations.
            var returnValue = userobjectsmd.GetAsXML();

            return returnValue;
        }

        public override void DisposeImp()
        {
            // The release comes first; clearing the field afterwards leaves no reference to the
            // released object.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
    }
}
