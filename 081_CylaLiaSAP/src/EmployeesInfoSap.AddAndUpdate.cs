/*
 * Exposes an employee record's vendor link, timestamps and add, update and save operations by
 * passing each call to the wrapped employeesinfo object and then calling Execute with
 * OriginalSapObject and the operation's name. Add and Update run directly when Token is already in
 * a transaction, and otherwise through TransactionManager.SingleExecutionWithoutTransaction.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class EmployeesInfoSap : BaseCOMBridge, EmployeesInfo
    {
        public string LinkedVendor
        {
            get { return employeesinfo.LinkedVendor; }
            [Log]
            set { employeesinfo.LinkedVendor = value; }
        }

        /// <summary>
        /// The four timestamps are read-only here and come straight from the wrapped object.
        /// </summary>
        public DateTime CreateDate
        {
            get { return employeesinfo.CreateDate; }
        }

        public DateTime CreateTime
        {
            get { return employeesinfo.CreateTime; }
        }

        public DateTime UpdateDate
        {
            get { return employeesinfo.UpdateDate; }
        }

        public DateTime UpdateTime
        {
            get { return employeesinfo.UpdateTime; }
        }

        [Log]
        public void SaveToFile(string FileName)
        {
            employeesinfo.SaveToFile(FileName);
            // Execute runs only after the wrapped call returns; if that call throws, Execute is
            // skipped.
            Execute(OriginalSapObject, "SaveToFile");
        }

        [Log]
        public int Add()
        {
            if (TransactionManager.InTransaction(Token))
            {
                int ret = employeesinfo.Add();
                Execute(OriginalSapObject, "Add");
                return ret;
            }
            else
            {
                // The same two steps are wrapped in a lambda so TransactionManager can run them
                // under Token; its result is returned as Add's result.
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                    {
                        int ret = employeesinfo.Add();
                        Execute(OriginalSapObject, "Add");
                        return ret;
                    }, Token);
            }
        }

        [Log]
        public void SaveXML(ref string FileName)
        {
            // FileName is passed by reference, so any value the wrapped call assigns reaches the
            // caller.
            employeesinfo.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        [Log]
        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {               
                int ret = employeesinfo.Update();
                Execute(OriginalSapObject, "Update");
                return ret;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    int ret = employeesinfo.Update();
                    Execute(OriginalSapObject, "Update");
                    return ret;
                }, Token);
            }
        }
    }
}
