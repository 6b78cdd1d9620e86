/*
 * Adapts a SAPbobsCOM resource properties service COM object to the base-layer service interface.
 * Each method forwards to the wrapped COM object and wraps any COM result through
 * Wrapper.GetWrapper, with this bridge as parent. Get and GetList also add an entry to the
 * inherited disposables list, then call Execute with the operation name. DisposeImp releases the
 * wrapped object, and SetOriginalSapObject can replace it.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;
namespace CylaLia.SAP
{
	[CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ResourcePropertiesService))]
	internal class ResourcePropertiesServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ResourcePropertiesService
	{
		private SAPbobsCOM.ResourcePropertiesService resourcepropertiesservice;
		public SAPbobsCOM.ResourcePropertiesService OriginalSapObject
		{
			get
			{
				return this.resourcepropertiesservice;
			}
			private set
			{
				this.resourcepropertiesservice = value;
			}
		}
		public ResourcePropertiesServiceSap(SAPbobsCOM.ResourcePropertiesService __resourcepropertiesservice)
		{
			this.resourcepropertiesservice = __resourcepropertiesservice;
		}
		private string token;
		public string Token
		{
			get
			{
				return this.token;
			}
			set
			{
				this.token = value;
			}
		}
		public object GetDataInterface(CylaLia.BaseLayer.DI.ResourcePropertiesServiceDataInterfaces enumMSDI)
		{
			return Wrapper.Wrapper.GetWrapper(this.resourcepropertiesservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourcePropertiesServiceDataInterfaces>(enumMSDI)), this);
		}
		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			return Wrapper.Wrapper.GetWrapper(this.resourcepropertiesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
		}
		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			return Wrapper.Wrapper.GetWrapper(this.resourcepropertiesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
		}
		public CylaLia.BaseLayer.DI.ResourceProperty Get(CylaLia.BaseLayer.DI.ResourcePropertyParams pIResourcePropertyParams)
		{
			// The argument must be a ResourcePropertyParamsSap. Its underlying COM params object
			// feeds the call below and is captured by the lambda.
			SAPbobsCOM.ResourcePropertyParams _piresourcepropertyparams = (pIResourcePropertyParams as ResourcePropertyParamsSap).OriginalSapObject;
			dynamic _result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ResourceProperty>(this.resourcepropertiesservice.Get(_piresourcepropertyparams), this);
			// The lambda repeats the same COM Get with the captured params, so the descriptor can
			// obtain a fresh COM value for this result.
			base.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor {BaseObject = _result, GetOriginSAPValueMethod = () => {
return this.resourcepropertiesservice.Get(_piresourcepropertyparams);
}, NameMethod = "Get"});
			// Execute runs only after the COM call has already returned, receiving the operation
			// name.
			Execute(this.OriginalSapObject, "Get");
			return _result;
		}
		public void Update(CylaLia.BaseLayer.DI.ResourceProperty pIResourceProperty)
		{
			// Only a ResourcePropertySap argument is accepted. Update returns nothing, so no
			// disposable entry is registered.
			SAPbobsCOM.ResourceProperty _piresourceproperty = (pIResourceProperty as ResourcePropertySap).OriginalSapObject;
			this.resourcepropertiesservice.Update(_piresourceproperty);
			Execute(this.OriginalSapObject, "Update");
		}
		public CylaLia.BaseLayer.DI.ResourcePropertyParamsCollection GetList()
		{
			dynamic _result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ResourcePropertyParamsCollection>(this.resourcepropertiesservice.GetList(), this);
			// As in Get, the lambda reissues GetList so the descriptor can re-fetch the
			// collection.
			base.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor {BaseObject = _result, GetOriginSAPValueMethod = () => {
return this.resourcepropertiesservice.GetList();
}, NameMethod = "GetList"});
			Execute(this.OriginalSapObject, "GetList");
			return _result;
		}
		public override void DisposeImp()
		{
			 // After the release the field is null, so GetOriginalSapObject then returns null.
			 Common.Memory.ReleaseCOMObject(this.OriginalSapObject); this.OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			return this.resourcepropertiesservice;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion defers the type check to run time, so an object of another
			// type fails here rather than at compile time.
			this.resourcepropertiesservice = (dynamic)newObject;
		}
	}
}
