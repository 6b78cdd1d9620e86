/*
 * Wraps a SAPbobsCOM material revaluation service COM object behind the library's own interface.
 * It converts library enums and parameter wrappers into raw COM values, and passes every returned
 * COM object back through Wrapper.GetWrapper with this instance as parent. Add and GetList record
 * a dispose descriptor holding a lambda that repeats the raw call, and only then invoke Execute.
 * DisposeImp releases the held COM object, while the two override accessors let the base bridge
 * read or replace it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.MaterialRevaluationSNBService))]
    class MaterialRevaluationSNBServiceSap : BaseCom.BaseCOMBridge, MaterialRevaluationSNBService
    {
        private SAPbobsCOM.MaterialRevaluationSNBService materialrevaluationsnbservice;

        public SAPbobsCOM.MaterialRevaluationSNBService OriginalSapObject
        {
            get => materialrevaluationsnbservice;
            private set => materialrevaluationsnbservice = value;
        }

        public MaterialRevaluationSNBServiceSap(SAPbobsCOM.MaterialRevaluationSNBService __materialrevaluationsnbservice)
        {
            materialrevaluationsnbservice = __materialrevaluationsnbservice;
        }

        /// <summary>
        /// Only stored and returned here; no method in this class reads it.
        /// </summary>
        private string token;
        public string Token
        {
            get => token;
            set => token = value;
        }

        public object GetDataInterface(MaterialRevaluationSNBServiceDataInterfaces enumMSDI)
        {
            // ConvertEnum maps the library enum onto the matching SAPbobsCOM enum, since the COM
            // call accepts only its own type.
            SAPbobsCOM.MaterialRevaluationSNBServiceDataInterfaces _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.MaterialRevaluationSNBServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper(materialrevaluationsnbservice.GetDataInterface(_enummsdi), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(materialrevaluationsnbservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(materialrevaluationsnbservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public MaterialRevaluationSNBParams Add(MaterialRevaluationSNBParam pIMaterialRevaluationSNBParam)
        {
            // The argument must be a MaterialRevaluationSNBParamSap, because `as` yields null for
            // any other type and reading OriginalSapObject on null throws NullReferenceException.
            SAPbobsCOM.MaterialRevaluationSNBParam _pimaterialrevaluationsnbparam = (pIMaterialRevaluationSNBParam as MaterialRevaluationSNBParamSap).OriginalSapObject;
            var result = Wrapper.Wrapper.GetWrapper(materialrevaluationsnbservice.Add(_pimaterialrevaluationsnbparam), this);
            // The descriptor keeps the wrapped result together with a lambda that captures the raw
            // parameter, so the same COM call can be repeated later.
            disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => materialrevaluationsnbservice.Add(_pimaterialrevaluationsnbparam), NameMethod = nameof(materialrevaluationsnbservice.Add) });
            // Runs after the COM call and the registration, passing the method name.
            this.Execute(OriginalSapObject, nameof(materialrevaluationsnbservice.Add));
            return result;
        }

        public MaterialRevaluationSNBParamsCollection GetList(MaterialRevaluationSNBParam pIMaterialRevaluationSNBParam)
        {
            SAPbobsCOM.MaterialRevaluationSNBParam _pimaterialrevaluationsnbparam = (pIMaterialRevaluationSNBParam as MaterialRevaluationSNBParamSap).OriginalSapObject;
            var result = Wrapper.Wrapper.GetWrapper(materialrevaluationsnbservice.GetList(_pimaterialrevaluationsnbparam), this);
            disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => materialrevaluationsnbservice.GetList(_pimaterialrevaluationsnbparam), NameMethod = nameof(materialrevaluationsnbservice.GetList) });
            this.Execute(OriginalSapObject, nameof(materialrevaluationsnbservice.GetList));
            return result;
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Clearing the field after release makes later reads of OriginalSapObject or
            // GetOriginalSapObject return null.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return materialrevaluationsnbservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is resolved at runtime, so an object that is not the SAPbobsCOM
            // service type fails here on assignment.
            materialrevaluationsnbservice = (dynamic)newObject;
        }
    }
}
