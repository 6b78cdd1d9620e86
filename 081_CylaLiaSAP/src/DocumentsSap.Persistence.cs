/*
 * Forwards document persistence calls to a wrapped documents object and returns its results. Add,
 * GetByKey and Update check TransactionManager.InTransaction(Token): inside a transaction they run
 * the wrapped call and then Execute on OriginalSapObject with the method name in place. Otherwise
 * they run both steps inside SingleExecutionWithoutTransaction with the same Token. SaveXML also
 * calls Execute but skips the transaction check. Reopen and Cancel pass straight through.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class DocumentsSap : BaseCOMBridge, Documents
    {
        [Log]
        public int Reopen()
        {
            {
                // Unlike Add and Update, no transaction check is made here and no Execute call
                // follows.
                int @return = documents.Reopen();
                return @return;
            }
        }

        [Log]
        public int Add()
        {
            {
                int @return = 0;
                // Both branches call the wrapped Add first and then Execute with "Add", so the
                // step order is the same either way.
                if (TransactionManager.InTransaction(Token))
                {
                    @return = documents.Add();
                    this.Execute(OriginalSapObject, "Add");
                }
                else
                {
                    // The lambda hands back the wrapped result, and the value
                    // SingleExecutionWithoutTransaction returns becomes this method's return
                    // value.
                    @return = TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        int result = documents.Add();
                        this.Execute(OriginalSapObject, "Add");
                        return result;
                    }
                    , Token
                    );
                }

                return @return;
            }
        }

        [Log]
        public bool GetByKey(int AbsEntry)
        {
            {
                bool @return = false;
                // The lambda below captures this local copy of the key, and the direct branch uses
                // the same copy.
                int _AbsEntry = AbsEntry;
                if (TransactionManager.InTransaction(Token))
                {
                    @return = documents.GetByKey(_AbsEntry);
                    this.Execute(OriginalSapObject, "GetByKey");
                }
                else
                {
                    @return = TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        bool result = documents.GetByKey(_AbsEntry);
                        this.Execute(OriginalSapObject, "GetByKey");
                        return result;
                    }
                    , Token
                    );
                }

                return @return;
            }
        }

        [Log]
        public void SaveXML(ref string FileName)
        {
            {
                // FileName is passed by ref, so any change the wrapped SaveXML makes to it reaches
                // the caller.
                documents.SaveXML(ref FileName);
                this.Execute(OriginalSapObject, "SaveXML");
            }
        }

        [Log]
        public int Update()
        {
            {
                int @return = 0;
                if (TransactionManager.InTransaction(Token))
                {
                    @return = documents.Update();
                    this.Execute(OriginalSapObject, "Update");
                }
                else
                {
                    @return = TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        int result = documents.Update();
                        this.Execute(OriginalSapObject, "Update");
                        return result;
                    }
                    , Token
                    );
                }

                return @return;
            }
        }

        [Log]
        public int Cancel()
        {
            {
                // Like Reopen, Cancel returns the wrapped result without a transaction check or an
                // Execute call.
                int @return = documents.Cancel();
                return @return;
            }
        }
    }
}
