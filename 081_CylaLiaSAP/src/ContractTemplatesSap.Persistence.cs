/*
 * Wraps a contract-templates object and forwards lookup, add, close and XML or file export to it.
 * GetByKey and Add run the underlying call and then Execute with the method's name. They do this
 * inline when Token is already in a transaction, and otherwise inside
 * TransactionManager.SingleExecutionWithoutTransaction. SaveToFile and SaveXML also call Execute,
 * but with no transaction check, while Close and GetAsXML only forward.
 */
using System;
using CylaLia.BaseLayer.Connection.Transactions;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class ContractTemplatesSap
    : CylaLia.SAP.BaseCom.BaseCOMBridge, BaseLayer.DI.ContractTemplates, IDisposable, BaseLayer.IBaseSap
    {
        public bool GetByKey(string TemplateName)
        {
            var key = TemplateName;
            // With no open transaction, the same body goes to SingleExecutionWithoutTransaction,
            // and its returned value is passed back.
            if (TransactionManager.InTransaction(Token))
            {
                var result = contracttemplates.GetByKey(key);
                Execute(this.OriginalSapObject, "GetByKey");
                return result;
            }
            return TransactionManager.SingleExecutionWithoutTransaction<bool>(() =>
            {
                var result = contracttemplates.GetByKey(key);
                Execute(this.OriginalSapObject, "GetByKey");
                return result;
            }, Token);
        }
        public int Close()
        {
            return contracttemplates.Close();
        }
        public string GetAsXML()
        {
            return contracttemplates.GetAsXML();
        }
        public void SaveToFile(string FileName)
        {
            contracttemplates.SaveToFile(FileName);
            Execute(this.OriginalSapObject, "SaveToFile");
        }
        public int Add()
        {
            if (TransactionManager.InTransaction(Token))
            {
                // The underlying Add's int is returned unchanged after Execute, in both branches.
                var result = contracttemplates.Add();
                Execute(this.OriginalSapObject, "Add");
                return result;
            }
            return TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
            {
                var result = contracttemplates.Add();
                Execute(this.OriginalSapObject, "Add");
                return result;
            }, Token);
        }
        public void SaveXML(ref string FileName)
        {
            // FileName is passed by ref, so any value the underlying SaveXML writes to it reaches
            // the caller.
            contracttemplates.SaveXML(ref FileName);
            Execute(this.OriginalSapObject, "SaveXML");
        }
    }
}
