/*
 * Wraps an SAPbobsCOM WebClientVariantGroupService COM object behind the library's own
 * WebClientVariantGroupService interface. Each method takes the wrapper arguments it is given and
 * unwraps them to their SAP objects. It then calls the COM method of the same name and wraps any
 * result with Wrapper.GetWrapper, with this service as owner. Get, Add and GetList also record
 * their result in the inherited disposables list, along with a delegate that repeats the COM call.
 * Get, Add, Update, Delete and GetList then call Execute with the method name. DisposeImp releases
 * the COM object, and the two overrides at the end let the base class read or replace it.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;


namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantGroupService))]
    class WebClientVariantGroupServiceSap : BaseCOMBridge, WebClientVariantGroupService
    {
        /// <summary>
        /// The single underlying COM service. Every call goes through it, and it is released in
        /// DisposeImp.
        /// </summary>
        private SAPbobsCOM.WebClientVariantGroupService webclientvariantgroupservice;
        
        public SAPbobsCOM.WebClientVariantGroupService OriginalSapObject
        { get { return webclientvariantgroupservice; } private set { webclientvariantgroupservice = value; } }
        //constructor
        
        public WebClientVariantGroupServiceSap(SAPbobsCOM.WebClientVariantGroupService __webclientvariantgroupservice)
        {
            webclientvariantgroupservice = __webclientvariantgroupservice;
        }
        //private fields

        private string token;

        //fields


        public string Token { get { return token; }  set { token = value; } }
    
        //methods

        public object GetDataInterface(WebClientVariantGroupServiceDataInterfaces enumMSDI)
        {
            // The wrapper enum is boxed and converted to the SAPbobsCOM enum of the same name
            // before the COM call. Unlike Get, Add and GetList, these three data-interface methods
            // call neither disposables.Add nor Execute.
            SAPbobsCOM.WebClientVariantGroupServiceDataInterfaces __enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.WebClientVariantGroupServiceDataInterfaces>((object)enumMSDI);
			object retValue = Wrapper.Wrapper.GetWrapper(webclientvariantgroupservice.GetDataInterface(__enummsdi), this);
            return retValue;
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            dynamic __retValue = webclientvariantgroupservice.GetDataInterfaceFromXMLFile(bstrFileName);
			object retValue = Wrapper.Wrapper.GetWrapper(__retValue, this);
            return retValue;
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            dynamic __retValue = webclientvariantgroupservice.GetDataInterfaceFromXMLString(bstrXMLString);
			object retValue = Wrapper.Wrapper.GetWrapper(__retValue, this);
            return retValue;
        }
        public WebClientVariantGroup Get(WebClientVariantGroupParams pIWebClientVariantGroupParams)
        {
            // The argument must be a WebClientVariantGroupParamsSap. With any other implementation
            // or null, the as-cast gives null and reading OriginalSapObject throws a
            // NullReferenceException.
            SAPbobsCOM.WebClientVariantGroupParams _piwebclientvariantgroupparams = (pIWebClientVariantGroupParams as WebClientVariantGroupParamsSap).OriginalSapObject;
            dynamic __retValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantGroup>(webclientvariantgroupservice.Get(_piwebclientvariantgroupparams), this);
            // The delegate captures the unwrapped params. Invoking it issues a fresh COM Get with
            // the same key rather than returning the object already wrapped here.
            this.disposables.Add(new DisposeDecriptor { BaseObject = __retValue, NameMethod = "Get", GetOriginSAPValueMethod = () => { return webclientvariantgroupservice.Get(_piwebclientvariantgroupparams); } });
            // Execute runs only after the COM call has returned and its result has been
            // registered.
            Execute(this.OriginalSapObject, "Get");
			WebClientVariantGroup retValue = __retValue;
            return retValue;
        }
        public WebClientVariantGroupParams Add(WebClientVariantGroup pIWebClientVariantGroup)
        {
            // Same precondition as Get: only a WebClientVariantGroupSap is accepted here.
            SAPbobsCOM.WebClientVariantGroup _piwebclientvariantgroup = (pIWebClientVariantGroup as WebClientVariantGroupSap).OriginalSapObject;
            dynamic __retValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantGroupParams>(webclientvariantgroupservice.Add(_piwebclientvariantgroup), this);
            // Invoking this delegate calls COM Add again with the same group object.
            this.disposables.Add(new DisposeDecriptor { BaseObject = __retValue, NameMethod = "Add", GetOriginSAPValueMethod = () => { return webclientvariantgroupservice.Add(_piwebclientvariantgroup); } });
            Execute(this.OriginalSapObject, "Add");
			WebClientVariantGroupParams retValue = __retValue;
            return retValue;
        }
        public void Update(WebClientVariantGroup pIWebClientVariantGroup)
        {
            // Update returns nothing, so nothing is added to disposables. Only Execute follows.
            OriginalSapObject.Update((pIWebClientVariantGroup as WebClientVariantGroupSap).OriginalSapObject);
            Execute(this.OriginalSapObject, "Update");
        }
        public void Delete(WebClientVariantGroupParams pIWebClientVariantGroupParams)
        {
            OriginalSapObject.Delete((pIWebClientVariantGroupParams as WebClientVariantGroupParamsSap).OriginalSapObject);
            Execute(this.OriginalSapObject, "Delete");
        }
        public WebClientVariantGroupParamsCollection GetList()
        {
            dynamic __retValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantGroupParamsCollection>(webclientvariantgroupservice.GetList(),this);
            // The delegate reads the field through this, so it uses whatever object
            // SetOriginalSapObject last installed.
            this.disposables.Add(new DisposeDecriptor { BaseObject = __retValue, NameMethod = "GetList", GetOriginSAPValueMethod = () => { return this.webclientvariantgroupservice.GetList(); } });
            Execute(this.OriginalSapObject, "GetList");
			WebClientVariantGroupParamsCollection retValue = __retValue;
            return retValue;
        }
        public override void DisposeImp()
        {
            // The property is set to null after the release. Any later call then fails on a null
            // reference instead of reaching the released COM object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }
        public override object GetOriginalSapObject()
        {
            return webclientvariantgroupservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The explicit cast throws an InvalidCastException if newObject is not a
            // SAPbobsCOM.WebClientVariantGroupService.
            webclientvariantgroupservice = (SAPbobsCOM.WebClientVariantGroupService)newObject;
        }
    }
}
