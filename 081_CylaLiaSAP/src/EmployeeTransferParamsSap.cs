/*
 * Wraps a COM EmployeeTransferParams object behind the EmployeeTransferParams interface and
 * forwards the TransferID property and the XML methods to the held object. Methods that write to a
 * file or load XML also pass the held object to the base class Execute, with the operation name,
 * after the COM call returns. The held object is set by the constructor or by SetOriginalSapObject
 * and is cleared by DisposeImp. Every forwarding member needs a non-null held object.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeTransferParams))]
    [Log(AttributeTargetTypes = "CylaLia.Sap.*", AttributeTargetMemberAttributes = MulticastAttributes.Public | MulticastAttributes.Instance)]
    class EmployeeTransferParamsSap : BaseCOMBridge, EmployeeTransferParams
    {
        private SAPbobsCOM.EmployeeTransferParams employeetransferparams = null;

        public SAPbobsCOM.EmployeeTransferParams OriginalSapObject
        {
            get
            {
                return employeetransferparams;
            }
            private set
            {
                employeetransferparams = value;
            }
        }

        public EmployeeTransferParamsSap(SAPbobsCOM.EmployeeTransferParams __employeetransferparams)
        {
            employeetransferparams = __employeetransferparams;
        }
        /// <summary>
        /// Token is kept only on the wrapper and is never passed to the COM object.
        /// </summary>
        string token;
        public string Token { get { return token; } set { token = value; } }

        public int TransferID { get { return employeetransferparams.TransferID; } set {employeetransferparams.TransferID=value; } }
        public void ToXMLFile(string bstrFileName)
        {
            employeetransferparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns and gets the operation name as a
            // string.
            Execute(OriginalSapObject, "ToXMLFile");

        }
        public string ToXMLString()
        {
            // ToXMLString and GetXMLSchema return the COM result directly and do not call Execute.
            string RetVal = employeetransferparams.ToXMLString();

            return RetVal;
        }
        public string GetXMLSchema()
        {
            string RetVal = employeetransferparams.GetXMLSchema();
            return RetVal;
        }
        public void FromXMLFile(string bstrFileName)
        {
            employeetransferparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            employeetransferparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        #region IBaseSap Members
        /// <summary>
        /// release memory
        /// </summary>
        public override void DisposeImp()
        {
            // This releases the object through the property and then clears the field with the
            // private setter, so GetOriginalSapObject returns null afterwards.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return employeetransferparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object that does not match
            // the COM interface fails here when it is assigned.
            employeetransferparams = (dynamic)newObject;
        }
        #endregion



    }
}
