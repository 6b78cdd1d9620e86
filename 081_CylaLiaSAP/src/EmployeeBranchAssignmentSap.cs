/*
 * Wraps an SAP Business One DI API EmployeeBranchAssignment COM object behind the CylaLia
 * EmployeeBranchAssignment interface. Properties read and write the COM object directly. Add,
 * SetCurrentLine and Delete first call the COM method, then pass the wrapped object and the
 * operation name to the inherited Execute. SetOriginalSapObject can replace the wrapped reference,
 * and DisposeImp releases it.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    /// <summary>
    /// Adapts the DI API EmployeeBranchAssignment object to the CylaLia interface; every member
    /// reads or writes the wrapped COM object directly, so it must not be used after disposal.
    /// </summary>
    [Wraps(WrapperType = typeof(EmployeeBranchAssignment))]
    class EmployeeBranchAssignmentSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EmployeeBranchAssignment, IDisposable, IBaseSap
    {
        private EmployeeBranchAssignment employeebranchassignment;
        public EmployeeBranchAssignment OriginalSapObject { get { return employeebranchassignment; } private set { employeebranchassignment = value; } }

        public EmployeeBranchAssignmentSap(EmployeeBranchAssignment __employeebranchassignment) { employeebranchassignment = __employeebranchassignment; }

        public int Count { get { return employeebranchassignment.Count; } }
        public int EmployeeID { get { return employeebranchassignment.EmployeeID; } }

        /// <summary>
        /// Token is held only by the wrapper and is never written to the COM object.
        /// </summary>
        private string token;

        public string Token { get { return token; } set { token = value; } }

        public int BPLID { get { return employeebranchassignment.BPLID; } set { employeebranchassignment.BPLID = value; } }
        /// <summary>
        /// The COM call runs before Execute, so Execute receives the object after the operation has
        /// been applied.
        /// </summary>
        public void Add() { employeebranchassignment.Add(); Execute(OriginalSapObject, "Add"); }
        public void SetCurrentLine(int LineNum) { employeebranchassignment.SetCurrentLine(LineNum); Execute(OriginalSapObject, "SetCurrentLine"); }
        public void Delete() { employeebranchassignment.Delete(); Execute(OriginalSapObject, "Delete"); }

        public override void DisposeImp()
        {
            // Releases through the shared helper, then clears the field through the private setter
            // so this wrapper no longer holds the released object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
OriginalSapObject=null;
        }
        public override object GetOriginalSapObject()
        {
            return employeebranchassignment;
        }

        #region IBaseSap Members

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime, so an argument that is not an
            // EmployeeBranchAssignment fails here rather than at compile time.
            employeebranchassignment = (dynamic)newObject;
        }

        #endregion
    }
}
