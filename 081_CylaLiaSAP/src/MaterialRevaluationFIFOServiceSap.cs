/*
 * Adapts an SAPbobsCOM MaterialRevaluationFIFOService to the CylaLia
 * MaterialRevaluationFIFOService interface by holding the COM object and forwarding each call to
 * it. Incoming enums are converted to the SAP enum type, and COM results are wrapped through
 * Wrapper.GetWrapper with this instance as owner. Fetching a revaluation document also records a
 * descriptor in disposables that can repeat the same SAP call. Every member uses the one wrapped
 * COM object, so DisposeImp, which releases and clears it, must come last.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper; //includes extension methods
using CylaLia.BaseLayer.DI; //interface namespace
using CylaLia.SAP.BaseCom;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.MaterialRevaluationFIFOService))]
    internal class MaterialRevaluationFIFOServiceSap : BaseCOMBridge, MaterialRevaluationFIFOService
    {
        private SAPbobsCOM.MaterialRevaluationFIFOService materialrevaluationfifoservice;

        public SAPbobsCOM.MaterialRevaluationFIFOService OriginalSapObject
        {
            get { return materialrevaluationfifoservice; }
            private set { materialrevaluationfifoservice = value; }
        }

        public MaterialRevaluationFIFOServiceSap(SAPbobsCOM.MaterialRevaluationFIFOService __materialrevaluationfifoservice) { OriginalSapObject = __materialrevaluationfifoservice; }
        string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public object GetDataInterface(MaterialRevaluationFIFOServiceDataInterfaces enumMSDI)
        {
            var _enumMSDI = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.MaterialRevaluationFIFOServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper(materialrevaluationfifoservice.GetDataInterface(_enumMSDI), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(materialrevaluationfifoservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(materialrevaluationfifoservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public MaterialRevaluationFIFO GetMaterialRevaluationFIFO(MaterialRevaluationFIFOParams pIMaterialRevaluationFIFOParams)
        {
            // A params object that is not a MaterialRevaluationFIFOParamsSap makes the as-cast
            // yield null, so reading OriginalSapObject throws NullReferenceException.
            var _pimaterialrevaluationfifoparams = (pIMaterialRevaluationFIFOParams as MaterialRevaluationFIFOParamsSap).OriginalSapObject;
            dynamic _wrapped = materialrevaluationfifoservice.GetMaterialRevaluationFIFO(_pimaterialrevaluationfifoparams).GetWrapper(this);
            // The lambda reads the field when invoked, so it re-fetches with the same params from
            // whatever COM object the field holds at that time.
            disposables.Add(new DisposeDecriptor { BaseObject = _wrapped, GetOriginSAPValueMethod = () => { return materialrevaluationfifoservice.GetMaterialRevaluationFIFO(_pimaterialrevaluationfifoparams); }, NameMethod = "GetMaterialRevaluationFIFO" });
            this.Execute(OriginalSapObject, "GetMaterialRevaluationFIFO");
            return _wrapped;
        }

        public override void DisposeImp()
        {
            // Once the field is null, any later forwarding call throws NullReferenceException.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return materialrevaluationfifoservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, where an object of another type
            // fails.
            materialrevaluationfifoservice = (dynamic)newObject;
        }
    }
}
