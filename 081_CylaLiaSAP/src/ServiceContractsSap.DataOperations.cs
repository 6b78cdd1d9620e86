/*
 * Forwards the service contract data operations to the inner servicecontracts object and returns
 * its results unchanged. Update, Remove and GetByKey first ask TransactionManager whether Token is
 * already in a transaction. If it is, they run the call directly; if not, they pass the same steps
 * as a lambda to SingleExecutionWithoutTransaction with Token. After the inner call, these methods
 * and SaveToFile call Execute on OriginalSapObject with the method's name.
 */
using System.Collections.Generic;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
namespace CylaLia.SAP
{
    partial class ServiceContractsSap : BaseCOMBridge, ServiceContracts
    {
        #region Public Functions
        public int Update()
        {
            
            // Both branches run identical steps, so callers get the same result whether or not a
            // transaction is open.
            if (TransactionManager.InTransaction(Token))
            {
                int Result =  servicecontracts.Update();
                // The result is kept before Execute runs, so the value returned is the inner
                // call's own result.
                Execute(OriginalSapObject, "Update");
                return Result;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                {
                    int Result =  servicecontracts.Update();
                    Execute(OriginalSapObject, "Update");
                    return Result;
                }, Token);
            }
            
        }
        public int Remove()
        {
            
            if (TransactionManager.InTransaction(Token))
            {
                int Result =  servicecontracts.Remove();
                Execute(OriginalSapObject, "Remove");
                return Result;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
                {
                    int Result =  servicecontracts.Remove();
                    Execute(OriginalSapObject, "Remove");
                    return Result;
                }, Token);
            }
            
        }
        /// <summary>
        /// ContractID goes to the inner object as given, and its bool result is returned.
        /// </summary>
        public bool GetByKey(int ContractID)
        {
            
            if (TransactionManager.InTransaction(Token))
            {
                bool Result =  servicecontracts.GetByKey(ContractID);
                Execute(OriginalSapObject, "GetByKey");
                return Result;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction<bool>(() =>
                {
                    bool Result =  servicecontracts.GetByKey(ContractID);
                    Execute(OriginalSapObject, "GetByKey");
                    return Result;
                }, Token);
            }
            
        }
        /// <summary>
        /// Close and GetAsXML skip both the transaction check and Execute.
        /// </summary>
        public int Close()
        {
            
            return servicecontracts.Close();
        }
        public string GetAsXML()
        {
            
            return servicecontracts.GetAsXML();
        }
        public void SaveToFile(string FileName)
        {
            
            // SaveToFile calls Execute but has no transaction branch.
            servicecontracts.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }
        #endregion Public Functions

    }
}
