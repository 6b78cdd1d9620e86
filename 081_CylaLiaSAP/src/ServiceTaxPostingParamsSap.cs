/*
 * Wraps a SAPbobsCOM ServiceTaxPostingParams COM object behind the ServiceTaxPostingParams
 * interface, forwarding DocEntry and the XML methods straight to the held object. The void XML
 * methods then pass the object and the method name to the inherited Execute. The string-returning
 * methods return the COM result directly. DisposeImp releases the COM object and clears the
 * reference.
 */
using System;
using System.CodeDom;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceTaxPostingParams))]
    class ServiceTaxPostingParamsSap : BaseCOMBridge, ServiceTaxPostingParams, IDisposable, IBaseSap
    {
        /// <summary>
        /// Backing store for Token; it is kept only on the wrapper and never passed to the COM
        /// object.
        /// </summary>
        private string req;
        public SAPbobsCOM.ServiceTaxPostingParams OriginalSapObject
        {
            get
            {
                return servicetaxpostingparams;
            }
            private set
            {
                servicetaxpostingparams = value;
            }
        }
        private SAPbobsCOM.ServiceTaxPostingParams servicetaxpostingparams;
        public ServiceTaxPostingParamsSap(SAPbobsCOM.ServiceTaxPostingParams __servicetaxpostingparams)
        {
            servicetaxpostingparams = __servicetaxpostingparams;
        }
        public string Token { get => req; set => req = value; }
        public int DocEntry { get => servicetaxpostingparams.DocEntry; set => servicetaxpostingparams.DocEntry = value; }

        /// <summary>
        /// The COM call runs first, so Execute sees the object only after the file is written; a
        /// COM exception skips Execute.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {servicetaxpostingparams.ToXMLFile(bstrFileName);
        Execute(OriginalSapObject, "ToXMLFile");}
        public string ToXMLString()
        {var returnValue =  servicetaxpostingparams.ToXMLString();
        return returnValue;}
        public string GetXMLSchema()
        {var returnValue =  servicetaxpostingparams.GetXMLSchema();
        return returnValue;}
        public void FromXMLFile(string bstrFileName)
        {servicetaxpostingparams.FromXMLFile(bstrFileName);
        Execute(OriginalSapObject, "FromXMLFile");}
        public void FromXMLString(string bstrXML)
        {servicetaxpostingparams.FromXMLString(bstrXML);
        Execute(OriginalSapObject, "FromXMLString");}

        /// <summary>
        /// Afterwards OriginalSapObject is null, so any forwarding member would dereference null.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return servicetaxpostingparams;
        }

        /// <summary>
        /// The dynamic cast defers the type check to run time, so an object of another type throws
        /// on assignment.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            servicetaxpostingparams = (dynamic)newObject;
        }
    }
}
