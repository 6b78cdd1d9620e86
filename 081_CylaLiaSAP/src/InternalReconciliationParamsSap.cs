/*
 * Wraps a SAP Business One COM InternalReconciliationParams object behind the CylaLia
 * InternalReconciliationParams interface, forwarding the reconciliation number and XML import and
 * export to the wrapped object. ToXMLFile and the two FromXML loaders call the COM method first
 * and then pass the wrapped object and the method name to the base bridge's Execute, while the
 * string-returning methods return the COM result directly. Disposal releases the COM object and
 * clears the reference.
 */
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InternalReconciliationParams))]
    [Log]
    class InternalReconciliationParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.InternalReconciliationParams
    {
        private SAPbobsCOM.InternalReconciliationParams internalreconciliationparams;
        public  SAPbobsCOM.InternalReconciliationParams OriginalSapObject 
        {
            get { return internalreconciliationparams; }
            private set { internalreconciliationparams = value; }
        }
        public InternalReconciliationParamsSap(SAPbobsCOM.InternalReconciliationParams __internalreconciliationparams)
        {
            internalreconciliationparams = __internalreconciliationparams;
        }


        ~InternalReconciliationParamsSap()
        {
            Dispose();
        }

        /// <summary>
        /// Token is held only in this wrapper and is never passed to the COM object.
        /// </summary>
        string nca;
        public string Token
        {
            get { return nca; }
            set { nca = value; }
        }
        public int ReconNum
        {
            get { return internalreconciliationparams.ReconNum; }
            set { internalreconciliationparams.ReconNum = value; }
        }
        public void ToXMLFile(string bstrFileName)

        {

            internalreconciliationparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");

        }

        public string ToXMLString()

        {

            return internalreconciliationparams.ToXMLString();

        }

        public string GetXMLSchema()

        {

            return internalreconciliationparams.GetXMLSchema();

        }

        public void FromXMLFile(string bstrFileName)

        {

            internalreconciliationparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)

        {

            internalreconciliationparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");

        }
        public override void DisposeImp()
        {
            // After the reference is cleared, ReconNum and the XML methods would throw
            // NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override Object GetOriginalSapObject()
        {
            return internalreconciliationparams;
        }

        public override void SetOriginalSapObject(Object newObject)
        {
            // The dynamic cast is resolved at runtime, so an object that is not an
            // InternalReconciliationParams fails here with a binder exception.
            internalreconciliationparams = (dynamic)newObject;
        }
    }
}
