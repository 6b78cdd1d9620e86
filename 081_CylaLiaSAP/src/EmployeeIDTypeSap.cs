/*
 * Adapts a SAPbobsCOM EmployeeIDType COM object to the CylaLia BaseLayer EmployeeIDType interface
 * by forwarding property and XML calls to the held object. After XML file export and XML import,
 * the wrapped object and the operation name go to the inherited Execute.
 */
using System;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeIDType))]
    class EmployeeIDTypeSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.EmployeeIDType
    {
        private SAPbobsCOM.EmployeeIDType employeeidtype;
        public SAPbobsCOM.EmployeeIDType OriginalSapObject
        {
            get { return employeeidtype; }
            private set { employeeidtype = value; }
        }

        public EmployeeIDTypeSap(SAPbobsCOM.EmployeeIDType __employeeidtype) { this.employeeidtype = __employeeidtype; }

        /// <summary>
        /// Kept only on the wrapper and never passed to the COM object.
        /// </summary>
        String token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public String IDType
        {
            get { return employeeidtype.IDType; }
            set { employeeidtype.IDType = value; }
        }

        public void ToXMLFile(String bstrFileName)
        {
            employeeidtype.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so it is skipped if that call throws.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public String ToXMLString()
        {
            return employeeidtype.ToXMLString();
        }

        public String GetXMLSchema()
        {
            return employeeidtype.GetXMLSchema();
        }

        public void FromXMLFile(String bstrFileName)
        {
            employeeidtype.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(String bstrXML)
        {
            employeeidtype.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field makes later member calls fail with NullReferenceException instead
            // of reaching a released COM object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return employeeidtype;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of another type throws
            // on assignment.
            employeeidtype = (dynamic)newObject;
        }
    }
}
