/*
 * Wraps an SAPbobsCOM IntegrationPackagesConfigureService COM object behind the BaseLayer.DI
 * interface and forwards each call to it. COM results go through Wrapper.GetWrapper with this
 * bridge as parent. Get and GetList also add a descriptor to disposables that can re-run the same
 * COM call, then pass the method name to Execute. Update unwraps its argument to the underlying
 * SAP object before forwarding it. DisposeImp releases the COM object and clears the reference.
 */
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.IntegrationPackagesConfigureService))]
    class IntegrationPackagesConfigureServiceSap : BaseCom.BaseCOMBridge, BaseLayer.DI.IntegrationPackagesConfigureService
    {
        /// <summary>
        /// Every forwarding method reads this field directly, while OriginalSapObject and
        /// Get/SetOriginalSapObject expose or replace it.
        /// </summary>
        private SAPbobsCOM.IntegrationPackagesConfigureService integrationpackagesconfigureservice;
        public SAPbobsCOM.IntegrationPackagesConfigureService OriginalSapObject 
		{
			get { return this.integrationpackagesconfigureservice; }
			private set { this.integrationpackagesconfigureservice = value;} 
		}
        public IntegrationPackagesConfigureServiceSap(SAPbobsCOM.IntegrationPackagesConfigureService __integrationpackagesconfigureservice)
        {
            this.OriginalSapObject = __integrationpackagesconfigureservice;
        }

        private string token;

        public string Token 
		{
			get { return this.token; }
			set { this.token = value;} 
		}

        public object GetDataInterface(BaseLayer.DI.IntegrationPackagesConfigureServiceDataInterfaces enumMSDI)
		{
                // The caller's BaseLayer enum is converted to the SAPbobsCOM enum type before the
                // COM call.
                var _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.IntegrationPackagesConfigureServiceDataInterfaces>(enumMSDI);
                dynamic returnVal = Wrapper.Wrapper.GetWrapper(this.integrationpackagesconfigureservice.GetDataInterface(_enummsdi), this);
                return (object)returnVal;
		}
		   public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
                dynamic returnVal = Wrapper.Wrapper.GetWrapper(this.integrationpackagesconfigureservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
                return (object)returnVal;
		}
		   public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
                dynamic returnVal = Wrapper.Wrapper.GetWrapper(this.integrationpackagesconfigureservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
                return (object)returnVal;
		}
		   public BaseLayer.DI.IntegrationPackageConfigure Get(BaseLayer.DI.IntegrationPackageParams pIIntegrationPackageParams)
		{
                // The as cast gives null for any argument that is not an
                // IntegrationPackageParamsSap, so reading OriginalSapObject then throws
                // NullReferenceException; callers must pass that wrapper type.
                var _pIIntegrationPackageParams = (pIIntegrationPackageParams as IntegrationPackageParamsSap).OriginalSapObject;
                dynamic returnVal = Wrapper.Wrapper.GetWrapper(this.integrationpackagesconfigureservice.Get(_pIIntegrationPackageParams), this);
                // The lambda repeats the COM Get with the same unwrapped params, so the base
                // bridge can obtain the raw value again later; NameMethod tags the entry as "Get".
                disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = returnVal, GetOriginSAPValueMethod = () => { return this.integrationpackagesconfigureservice.Get(_pIIntegrationPackageParams); }, NameMethod = "Get" });
                // Execute runs only after the COM call has returned and the descriptor is
                // registered.
                Execute(this.OriginalSapObject, "Get");
                return returnVal;
		}
		   public void Update(BaseLayer.DI.IntegrationPackageConfigure pIIntegrationPackageConfigure)
		{
                // Same precondition as Get: the argument must be an
                // IntegrationPackageConfigureSap, or this line throws.
                var _pIIntegrationPackageConfigure = (pIIntegrationPackageConfigure as IntegrationPackageConfigureSap).OriginalSapObject;
                this.integrationpackagesconfigureservice.Update(_pIIntegrationPackageConfigure);
                Execute(this.OriginalSapObject, "Update");
		}
		   public BaseLayer.DI.IntegrationPackagesParams GetList()
		{
                dynamic returnVal = Wrapper.Wrapper.GetWrapper(this.integrationpackagesconfigureservice.GetList(), this);
                // Registered like Get, with a lambda that calls GetList again.
                disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = returnVal, GetOriginSAPValueMethod = () => { return this.integrationpackagesconfigureservice.GetList(); }, NameMethod = "GetList" });
                Execute(this.OriginalSapObject, "GetList");
				return returnVal;
		}
        public override void DisposeImp()
        {
            // The reference is nulled after release, so GetOriginalSapObject returns null
            // afterwards.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.integrationpackagesconfigureservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime, so an object of another type throws here
            // rather than at compile time.
            this.integrationpackagesconfigureservice = (dynamic)newObject;
        }
    }
}
