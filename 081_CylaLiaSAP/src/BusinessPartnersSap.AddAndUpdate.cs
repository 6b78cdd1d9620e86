/*
 * Wraps a business partner object so that each save, add, lookup or update call goes to the
 * wrapped businesspartners object and is then followed by Execute on OriginalSapObject with the
 * operation's name. Add, GetByKey and Update first ask the TransactionManager whether Token has an
 * open transaction. If it does, they run directly; otherwise they run through
 * SingleExecutionWithoutTransaction. DisposeImp releases the underlying COM object.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.Connection.Transactions;

namespace CylaLia.SAP
{
    internal partial class BusinessPartnersSap : BaseCOMBridge, BaseLayer.DI.BusinessPartners
    {
        #region Functions

        /// <summary>
        /// Runs directly without asking TransactionManager about Token, as SaveXML does.
        /// </summary>
        public void SaveToFile(string FileName)
        {
            businesspartners.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }

        public int Add()
        {
            int r;
            // Inside an open transaction for Token the call runs as is; otherwise the lambda's
            // return value comes back through SingleExecutionWithoutTransaction, so r holds the
            // same result in both branches.
            if (TransactionManager.InTransaction(Token))
            {
                r = businesspartners.Add();
                Execute(OriginalSapObject, "Add");
            }
            else
            {
                r = TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    int resultLocal = businesspartners.Add();
                    Execute(OriginalSapObject, "Add");
                    return resultLocal;
                }, Token);
            }

            return r;
        }

        public bool GetByKey(string CardCode)
        {
            bool result;
            string keyValue = CardCode;
            // Same branching as Add, returning the lookup's bool from whichever path runs.
            if (TransactionManager.InTransaction(Token))
            {
                result = businesspartners.GetByKey(keyValue);
                Execute(OriginalSapObject, "GetByKey");
            }
            else
            {
                result = TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var resultLocal = businesspartners.GetByKey(keyValue);
                    Execute(OriginalSapObject, "GetByKey");
                    return resultLocal;
                }, Token);
            }
            return result;
        }

        /// <summary>
        /// Because FileName is passed by ref, any value the wrapped SaveXML assigns to it flows
        /// back to the caller.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            businesspartners.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        public int Update()
        {
            int r;
            if (TransactionManager.InTransaction(Token))
            {
                r = businesspartners.Update();
                Execute(OriginalSapObject, "Update");
            }
            else
            {
                r = TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    int resultLocal = businesspartners.Update();
                    Execute(OriginalSapObject, "Update");
                    return resultLocal;
                }, Token);
            }

            return r;
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Cleared after release so the field no longer refers to the released COM object.
            OriginalSapObject = null;
        }

        #endregion Functions
    }
}
