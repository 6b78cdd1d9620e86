/*
 * Wraps one SAP COM cost-center-type parameters object and forwards the code property and the XML
 * import/export calls to it. The wrapped object is set through the constructor or
 * SetOriginalSapObject, and every member reads it from the same field. After the file export and
 * both XML imports, the base class Execute is called with the wrapped object and the method name;
 * ToXMLString and GetXMLSchema return directly without it. DisposeImp releases the COM object and
 * clears the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using NLog;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CostCenterTypeParams))]
    class CostCenterTypeParamsSap: BaseCOMBridge, CostCenterTypeParams
    {
        /// <summary>
        /// Once DisposeImp has set this to null, any property or XML method throws a
        /// NullReferenceException.
        /// </summary>
        private SAPbobsCOM.CostCenterTypeParams costcentertypeparams;
        [Log]
        public SAPbobsCOM.CostCenterTypeParams OriginalSapObject
        {
            get { return costcentertypeparams; }
            private set { costcentertypeparams = value; }
        }
        [Log]
        public CostCenterTypeParamsSap(SAPbobsCOM.CostCenterTypeParams __costcentertypeparams) { costcentertypeparams = __costcentertypeparams; }

        /// <summary>
        /// The token lives only in this wrapper and is never written to the COM object.
        /// </summary>
        private string token;
        [Log]
        public string Token
        {
            get
            {
                  return token;
            }
            set
            {
                  token = value;
            }
        }

         [Log]
         public string CostCenterTypeCode
        {
            get { return costcentertypeparams.CostCenterTypeCode; }
            set { costcentertypeparams.CostCenterTypeCode = value; }
        }
        [Log]
        public void ToXMLFile(string bstrFileName)
        {
            costcentertypeparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so an exception from ToXMLFile skips
            // it.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        [Log]
        public string ToXMLString()
        {
            return costcentertypeparams.ToXMLString();
        }
        [Log]
        public string GetXMLSchema()
        {
            return costcentertypeparams.GetXMLSchema();
        }

        [Log]
        public void FromXMLFile(string bstrFileName)
        {
            costcentertypeparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
          [Log]
        public void FromXMLString(string bstrXML)
        {
            costcentertypeparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

         [Log]
         public override void DisposeImp()
         {
             // The release comes before the reference is cleared through the private setter, so
             // the field never points at a released object.
             Common.Memory.ReleaseCOMObject(OriginalSapObject);
             OriginalSapObject = null;
         }

         [Log]
         public override object GetOriginalSapObject()
         {
             return costcentertypeparams;
         }

         [Log]
         public override void SetOriginalSapObject(object newObject)
         {
             // The dynamic conversion is checked at run time: a non-null object of another type
             // throws a RuntimeBinderException, while null is accepted.
             this.costcentertypeparams = (dynamic)newObject;
         }
    }
}
