/*
 * Wraps an SAPbobsCOM GeneralDataParams COM object behind the layer's GeneralDataParams interface.
 * Reads are routed back through the wrapper factory, writes go straight to the COM object, and
 * disposal releases the COM reference.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.GeneralDataParams))]
    internal class GeneralDataParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.GeneralDataParams, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// This is the only reference to the wrapped COM object. The property setter and
        /// SetOriginalSapObject both write it, and DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.GeneralDataParams generaldataparams;

        public SAPbobsCOM.GeneralDataParams OriginalSapObject
        {
            get => generaldataparams;
            private set => generaldataparams = value;
        }

        public GeneralDataParamsSap(SAPbobsCOM.GeneralDataParams __generaldataparams)
        {
            OriginalSapObject = __generaldataparams;
        }

        private string token;

        public string Token
        {
            get => token;
            set => token = value;
        }

        public object GetProperty(string bstrPropertyName)
        {
            // The raw COM result goes to Wrapper.GetWrapper together with this instance, so
            // callers get it through the wrapper layer rather than as the bare SAP value.
            return Wrapper.Wrapper.GetWrapper(generaldataparams.GetProperty(bstrPropertyName), this);
        }

        public void SetProperty(string bstrPropertyName, object vtValue)
        {
            // The value is passed to the COM object unwrapped. Afterwards the object and the name
            // "SetProperty" are handed to the inherited Execute.
            generaldataparams.SetProperty(bstrPropertyName, vtValue);Execute(OriginalSapObject, "SetProperty");
        }

        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return (object)OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A null passes this cast. Any other object that is not a GeneralDataParams throws
            // InvalidCastException.
            generaldataparams = (SAPbobsCOM.GeneralDataParams)newObject;
        }
    }
}
