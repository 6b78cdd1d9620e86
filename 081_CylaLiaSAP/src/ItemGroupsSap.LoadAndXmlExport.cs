/*
 * Wraps an item-groups object so that a key lookup, XML export and file saves go to the wrapped
 * `itemgroups` object, and then, for the lookup and both saves, passes `OriginalSapObject` and the
 * method's name to `Execute`. `GetByKey` runs straight away when `Token` is already in a
 * transaction, and otherwise through `SingleExecutionWithoutTransaction`. Disposal releases the
 * COM object and clears its reference.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class ItemGroupsSap : BaseCOMBridge, ItemGroups
    {
        public bool GetByKey(int GroupCode)
        {
            int key = GroupCode;
            // If a transaction is already open for `Token`, the lookup joins it; otherwise it is
            // run as a single execution outside any transaction.
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                bool tmpValue = itemgroups.GetByKey(key);
                Execute(OriginalSapObject, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return tmpValue;
            }
            else
            {
                return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    bool tmpValue = itemgroups.GetByKey(key);
                    // The name is written out here because `GetCurrentMethod` inside the lambda
                    // would give the lambda's name, not `GetByKey`.
                    Execute(OriginalSapObject, "GetByKey");
                    return tmpValue;
                }, Token);
            }
        }

        public void SaveXML(ref string FileName)
        {
            itemgroups.SaveXML(ref FileName);
            Execute(OriginalSapObject, System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        public string GetAsXML()
        {
            var tmpValue = itemgroups.GetAsXML();
            return tmpValue;
        }

        public void SaveToFile(string FileName)
        {
            itemgroups.SaveToFile(FileName);
            Execute(OriginalSapObject, System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field stops later calls from reaching the released COM object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return itemgroups;
        }
    }
}
