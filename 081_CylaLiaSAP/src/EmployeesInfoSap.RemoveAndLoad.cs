/*
 * Wraps an SAP Business One employee-info COM object. Remove and GetByKey run directly when
 * TransactionManager reports a transaction for Token, and otherwise through a single execution
 * without a transaction. After either call, Execute receives the original SAP object and the
 * operation name. Close and GetAsXML pass straight through, and disposal releases the COM object.
 */
using System;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    internal partial class EmployeesInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeesInfo
    {
        #region Methods
        public int Remove()          
        {
            // Both branches do the same work, and only the TransactionManager wrapping differs.
            if (TransactionManager.InTransaction(Token))
            {
                // The SAP return value is captured before Execute runs, so it is returned
                // unchanged.
                var retVal = employeesinfo.Remove();
                this.Execute(this.OriginalSapObject, "Remove");
                return retVal;
            }           
            return TransactionManager.SingleExecutionWithoutTransaction(() => 
            {
                var retVal = employeesinfo.Remove();
                this.Execute(this.OriginalSapObject, "Remove");
                return retVal;
            },Token);
        }       
        public bool GetByKey(int EmployeeID)
        {
            var p1 = EmployeeID;      
            if (TransactionManager.InTransaction(Token))
            {
                var retVal = employeesinfo.GetByKey(p1);
                this.Execute(this.OriginalSapObject, "GetByKey");
                return retVal;
            }           
            return TransactionManager.SingleExecutionWithoutTransaction(() => 
            {
                var retVal = employeesinfo.GetByKey(p1);
                this.Execute(this.OriginalSapObject, "GetByKey");
                return retVal;
            },Token);
        }       
        public int Close()          
        {
            return employeesinfo.Close();
        }       
        public string GetAsXML()          
        {
            return employeesinfo.GetAsXML();
        }
        #endregion
        public override void DisposeImp()
        {
            // The field is nulled after release so no later call reaches the released COM
            // reference.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return employeesinfo;
        }
    }
}
