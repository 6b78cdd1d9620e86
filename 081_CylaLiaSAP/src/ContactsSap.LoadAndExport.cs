/*
 * Wraps a contacts object's lookup by key and its XML and file export, forwarding each call to the
 * contacts field and then passing OriginalSapObject and the operation name to Execute, except in
 * GetAsXML. GetByKey also picks its execution path from whether Token has an active transaction.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class ContactsSap : BaseCOMBridge, Contacts
    {
        [Log]
        public bool GetByKey(int ContactCode)
        {
            int p = ContactCode;
            // With an active transaction for Token, the lookup and Execute run directly; otherwise
            // the same steps run inside SingleExecutionWithoutTransaction, and its result is
            // returned.
            if (TransactionManager.InTransaction(Token))
            {
                var ret = contacts.GetByKey(p);
                Execute(OriginalSapObject, "GetByKey");
                return ret;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var ret = contacts.GetByKey(p);
                    Execute(OriginalSapObject, "GetByKey");
                    return ret;
                }, Token);
            }
        }

        [Log]
        public void SaveXML(ref string FileName)
        {
            contacts.SaveXML(ref FileName);
            Execute(OriginalSapObject, nameof(SaveXML));
        }

        [Log]
        public string GetAsXML()
        {
            return contacts.GetAsXML();
        }

        [Log]
        public void SaveToFile(string FileName)
        {
            contacts.SaveToFile(FileName);
            Execute(OriginalSapObject, nameof(SaveToFile));
        }

        [Log]
        public override void DisposeImp()
        {
            
            // Only OriginalSapObject is released here; the contacts field is left as it is.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        [Log]
        public override object GetOriginalSapObject()
        {
            // Returns the contacts field, not OriginalSapObject.
            return contacts;
        }
    }
}
