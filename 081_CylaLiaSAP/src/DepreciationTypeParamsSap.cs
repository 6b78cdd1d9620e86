/*
 * Presents an SAP DepreciationTypeParams COM object through the DepreciationTypeParams interface
 * by forwarding each property and XML method to the wrapped object. The void XML methods then call
 * the base Execute with that object and the method's name. The constructor, OriginalSapObject and
 * SetOriginalSapObject all write the one wrapped field, and DisposeImp releases it, so no member
 * should be used after disposal.
 */
using CylaLia.BaseLayer.DI;
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DepreciationTypeParams))]
    class DepreciationTypeParamsSap : BaseCOMBridge, DepreciationTypeParams
    {
        SAPbobsCOM.DepreciationTypeParams depreciationtypeparams;
        /// <summary>
        /// Held only in this wrapper; it is never passed to the COM object.
        /// </summary>
        string token;

        public DepreciationTypeParamsSap(SAPbobsCOM.DepreciationTypeParams __depreciationtypeparams)
        {
            depreciationtypeparams = __depreciationtypeparams;
        }

        public string Token { get => token; set => token = value; }
        public string Code { get => depreciationtypeparams.Code; set => depreciationtypeparams.Code = value; }
        public string Description { get => depreciationtypeparams.Description; }

        public void ToXMLFile(string bstrFileName)
        {
            depreciationtypeparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns; if that call throws, Execute is
            // skipped.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
          
            return depreciationtypeparams.ToXMLString();
           
        }
        public string GetXMLSchema()
        {
           
            return depreciationtypeparams.GetXMLSchema();
           
        }
        public void FromXMLFile(string bstrFileName)
        {
            depreciationtypeparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            depreciationtypeparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field also clears what GetOriginalSapObject returns, so later calls
            // through this wrapper fail on null.
            OriginalSapObject = null;
        }


        public override object GetOriginalSapObject()
        {
           
            return depreciationtypeparams;
           
        }

        public override void SetOriginalSapObject(object newObject)
        {
           
            // The dynamic conversion is checked at runtime, so an object that is not the COM
            // interface fails here rather than at compile time.
            depreciationtypeparams = (dynamic)newObject;
           
        }

        public SAPbobsCOM.DepreciationTypeParams OriginalSapObject { get => depreciationtypeparams; private set => depreciationtypeparams = value; }
    }
}
