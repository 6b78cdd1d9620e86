/*
 * Adds or updates a contacts record through a wrapped object and exposes four of its fields as
 * pass-through properties. Each write calls the wrapped method, then Execute with the original SAP
 * object and the operation name, and returns the wrapped call's result. The same two steps run
 * directly when Token is already in a transaction, or otherwise inside
 * TransactionManager.SingleExecutionWithoutTransaction.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    internal partial class ContactsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Contacts
    {
        /// <summary>
        /// These properties read and write contacts directly, with no checks or conversion.
        /// </summary>
        public DateTime EndDuedate { get => contacts.EndDuedate; set => contacts.EndDuedate = value; }
        public string DocTypeEx { get => contacts.DocTypeEx; set => contacts.DocTypeEx = value; }
        public int AttachmentEntry { get => contacts.AttachmentEntry; set => contacts.AttachmentEntry = value; }
        public DateTime StartDate { get => contacts.StartDate; set => contacts.StartDate = value; }

        public int Add()
        {
        
            // The check depends on Token, so only this object's transaction state chooses the
            // branch.
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                var ret = contacts.Add();
                // Execute runs after Add, so it sees the record as just added; the value from
                // contacts.Add is returned, not anything from Execute.
                this.Execute(OriginalSapObject, "Add");
                return ret;
            }
            else
            {
                // The same two steps are handed over as a lambda with Token, and whatever int it
                // returns is passed back.
                return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    int ret = contacts.Add();
                    this.Execute(OriginalSapObject, "Add");
                    return ret;
                }, Token);
            }
        }

        /// <summary>
        /// Same structure as Add, with "Update" as the operation name passed to Execute.
        /// </summary>
        public int Update()
        {
            
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                int result = contacts.Update();
                this.Execute(OriginalSapObject, "Update");
                return result;
            }
            else
            {
                return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(()=> {
                    int result = contacts.Update();
                    this.Execute(OriginalSapObject, "Update");
                    return result;
                }, Token);
            }
        }
    }
}
