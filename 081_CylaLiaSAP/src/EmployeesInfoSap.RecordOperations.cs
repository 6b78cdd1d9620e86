/*
 * Wraps an employee-info SAP object held as dynamic, passing Add, Update and Remove to it and
 * returning the integer each call gives.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.SAP
{
    using CylaLia.SAP.Wrapper;
    using SAPbobsCOM;
    using EmployeeInfo = CylaLia.BaseLayer.DI.EmployeesInfo;

    partial class EmployeesInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeesInfo
    {
        #region SetOriginalObject
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast to dynamic binds later member calls at runtime, so an object of the wrong
            // type fails only when those calls run.
            employeesinfo = (dynamic)newObject;
        }
        #endregion

        private int AddRecord()
        {
            // The dynamic result is converted to int at runtime; the method returns this value,
            // not anything from the Execute call that follows.
            int ret = employeesinfo.Add();
            Execute(OriginalSapObject, "Add");
            return ret;
        }

        private int UpdateRecord()
        {
            int ret = employeesinfo.Update();
            Execute(OriginalSapObject, "Update");
            return ret;
        }

        private int RemoveRecord()
        {
            int ret = employeesinfo.Remove();
            Execute(OriginalSapObject, "Remove");
            return ret;
        }


    }
}
