/*
 * Routes the check-for-payment operations through a transaction-aware bridge. Update, Remove and
 * GetByKey check whether Token already has an open transaction. If it does, they call the wrapped
 * checksforpayment object directly. If not, they run the same steps through
 * TransactionManager.SingleExecutionWithoutTransaction. In both paths, Execute is called with
 * OriginalSapObject and the operation's name, and only after the underlying call has produced its
 * result. Close, Cancel and GetAsXML pass straight through.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    internal partial class ChecksforPaymentSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ChecksforPayment
    {
        [Log(LogLevel.Debug)]
        public int Update()
        {
            // The two branches do identical work and differ only in what surrounds them: inside an
            // existing transaction the call runs as is, otherwise it is handed to
            // SingleExecutionWithoutTransaction with the same Token.
            if (TransactionManager.InTransaction(Token))
            {
                int result = checksforpayment.Update();
                // Execute runs after Update has returned, and Update's integer result is passed
                // back unchanged.
                Execute(OriginalSapObject, "Update");
                return result;
            }
            return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                                                                             {
                                                                                 int result = checksforpayment.Update();
                                                                                 Execute(OriginalSapObject, "Update");
                                                                                 return result;
                                                                             }, Token);
        }

        [Log(LogLevel.Debug)]
        public int Remove()
        {
            if (TransactionManager.InTransaction(Token))
            {
                int result = checksforpayment.Remove();
                Execute(OriginalSapObject, "Remove");
                return result;
            }
            return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                                                                             {
                                                                                 int result = checksforpayment.Remove();
                                                                                 Execute(OriginalSapObject, "Remove");
                                                                                 return result;
                                                                             }, Token);
        }

        [Log(LogLevel.Debug)]
        public bool GetByKey(int CheckKey)
        {
            // The lambda below captures this local key rather than the parameter.
            int key = CheckKey;
            if (TransactionManager.InTransaction(Token))
            {
                bool result = checksforpayment.GetByKey(key);
                Execute(OriginalSapObject, "GetByKey");
                return result;
            }
            return TransactionManager.SingleExecutionWithoutTransaction<bool>(() =>
                                                                              {
                                                                                  bool result = checksforpayment.GetByKey(key);
                                                                                  Execute(OriginalSapObject, "GetByKey");
                                                                                  return result;
                                                                              }, Token);
        }

        [Log(LogLevel.Debug)]
        public int Close()
        {
            // Unlike Update and Remove, this skips both the transaction check and the Execute
            // call.
            return checksforpayment.Close();
        }

        [Log(LogLevel.Debug)]
        public int Cancel()
        {
            return checksforpayment.Cancel();
        }

        [Log(LogLevel.Debug)]
        public string GetAsXML()
        {
            // Returns the wrapped object's XML directly, with no transaction handling or Execute
            // call.
            return checksforpayment.GetAsXML();
        }
    }
}
