/*
 * Adapts a SAPbobsCOM WebClientListviewFilterService COM object to the CylaLia BaseLayer interface
 * of the same name, so callers handle wrapper types instead of raw COM objects. Each method
 * unwraps any wrapper argument to its underlying SAP object and forwards the call to the held COM
 * service. It then wraps any result through Wrapper.GetWrapper with this service as parent and
 * calls the base Execute with the method's name. Get, Add and GetList also add a descriptor to
 * disposables holding the wrapped result and a delegate that repeats the same SAP call. The COM
 * reference comes from the constructor and is released and set to null in DisposeImp.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WebClientListviewFilterService))]
    internal class WebClientListviewFilterServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientListviewFilterService
    {
        /// <summary>
        /// Backing field for OriginalSapObject, also read and replaced directly by
        /// GetOriginalSapObject and SetOriginalSapObject.
        /// </summary>
        private SAPbobsCOM.WebClientListviewFilterService webclientlistviewfilterservice;

        public new SAPbobsCOM.WebClientListviewFilterService OriginalSapObject
        {
            get => webclientlistviewfilterservice;
            private set => webclientlistviewfilterservice = value;
        }

        /// <summary>
        /// Keeps the given COM object as is; every method below dereferences it.
        /// </summary>
        public  WebClientListviewFilterServiceSap(SAPbobsCOM.WebClientListviewFilterService __webclientlistviewfilterservice)
        { webclientlistviewfilterservice = __webclientlistviewfilterservice; }

        #region Properties

        private string token;

        public string Token
        { get => token; 
          set => token = value;
        }

        #endregion

        #region Methods
        public object GetDataInterface(WebClientListviewFilterServiceDataInterfaces enumMSDI)
        {
            // The BaseLayer enum is converted to the SAP enum before the call, and the returned
            // data interface is handed back wrapped, not raw.
            var internalResult = OriginalSapObject.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.WebClientListviewFilterServiceDataInterfaces>(enumMSDI));
            return (object)Wrapper.Wrapper.GetWrapper(internalResult, this);
        }
        
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            var internalResult = OriginalSapObject.GetDataInterfaceFromXMLFile(bstrFileName);
            return (object)Wrapper.Wrapper.GetWrapper(internalResult, this);
        }
        
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            var internalResult = OriginalSapObject.GetDataInterfaceFromXMLString(bstrXMLString);
            return (object)Wrapper.Wrapper.GetWrapper(internalResult, this);
        }
        
        public WebClientListviewFilter Get(WebClientListviewFilterParams pIWebClientListviewFilterParams)
        {
            // The argument must be a WebClientListviewFilterParamsSap: any other type makes the
            // as-cast yield null and this line throws NullReferenceException.
            var _piwebclientlistviewfilterparams = (pIWebClientListviewFilterParams as WebClientListviewFilterParamsSap).OriginalSapObject;
            var internalResult = Wrapper.Wrapper.GetWrapper(OriginalSapObject.Get(_piwebclientlistviewfilterparams),this);
            // The delegate captures the unwrapped params, so calling it issues
            // OriginalSapObject.Get again with those same params.
            disposables.Add(new DisposeDecriptor() { BaseObject = internalResult, GetOriginSAPValueMethod = () => OriginalSapObject.Get(_piwebclientlistviewfilterparams), NameMethod ="Get"});
            Execute(this.OriginalSapObject, "Get");
            return internalResult;
        }
        
        public WebClientListviewFilterParams Add(WebClientListviewFilter pIWebClientListviewFilter)
        {
            // Same precondition as Get: only a WebClientListviewFilterSap argument can be
            // unwrapped here.
            var _piwebclientlistviewfilter = (pIWebClientListviewFilter as WebClientListviewFilterSap).OriginalSapObject;
            var internalResult = Wrapper.Wrapper.GetWrapper(OriginalSapObject.Add(_piwebclientlistviewfilter),this);
            disposables.Add(new DisposeDecriptor() { BaseObject = internalResult, GetOriginSAPValueMethod = () => OriginalSapObject.Add(_piwebclientlistviewfilter), NameMethod ="Add"});
            Execute(this.OriginalSapObject, "Add");
            return internalResult;
        }
        
        public void Update(WebClientListviewFilter pIWebClientListviewFilter)
        {
            var _piwebclientlistviewfilter = (pIWebClientListviewFilter as WebClientListviewFilterSap).OriginalSapObject;
            // Update and Delete return nothing, so unlike Get, Add and GetList they record no
            // descriptor and go straight to Execute.
            OriginalSapObject.Update(_piwebclientlistviewfilter);
            Execute(this.OriginalSapObject, "Update");
        }
        
        public void Delete(WebClientListviewFilterParams pIWebClientListviewFilterParams)
        {
            var _piwebclientlistviewfilterparams = (pIWebClientListviewFilterParams as WebClientListviewFilterParamsSap).OriginalSapObject;
            OriginalSapObject.Delete(_piwebclientlistviewfilterparams);
            Execute(this.OriginalSapObject, "Delete");
        }
        
        public WebClientListviewFilterParamsCollection GetList()
        {
            var internalResult = Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetList(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = internalResult, GetOriginSAPValueMethod = () => OriginalSapObject.GetList(), NameMethod ="GetList"});
            Execute(this.OriginalSapObject, "GetList");
            return internalResult;
        }
        
        public override void DisposeImp()
        {
            // Releases the COM object before the reference is cleared; afterwards every method
            // that uses OriginalSapObject throws NullReferenceException.
            Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        { return webclientlistviewfilterservice ; }

        /// <summary>
        /// The dynamic cast defers the conversion to run time, so an object that doesn't implement
        /// the SAP service interface fails here with a binder exception.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        { this.webclientlistviewfilterservice = ((dynamic)newObject); }
        #endregion
    }
}
