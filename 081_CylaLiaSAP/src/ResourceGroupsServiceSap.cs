/*
 * Adapts an SAPbobsCOM ResourceGroupsService to the CylaLia DI ResourceGroupsService interface.
 * Each call unwraps CylaLia arguments to their SAP objects, calls the SAP service, wraps any
 * returned COM object with GetWrapper using this bridge as owner, and then calls Execute with the
 * method name. Methods that return objects also register a DisposeDecriptor holding the wrapper
 * and a lambda that repeats the same SAP call. DisposeImp releases the held COM object and clears
 * the reference.
 */
using System;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ResourceGroupsService))]
	internal class ResourceGroupsServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ResourceGroupsService
	{
		/// <summary>
		/// The SAP service being wrapped, plus a token that is only stored and returned by the
		/// Token property.
		/// </summary>
		private SAPbobsCOM.ResourceGroupsService resourcegroupsservice;		private string token;
        public SAPbobsCOM.ResourceGroupsService OriginalSapObject {
			get
			{
				return resourcegroupsservice;
			}
			private set
			{
				resourcegroupsservice=value;
			}
		}
		public ResourceGroupsServiceSap(SAPbobsCOM.ResourceGroupsService __resourcegroupsservice)
		{
			this.resourcegroupsservice = __resourcegroupsservice;
		}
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
		public object GetDataInterface(CylaLia.BaseLayer.DI.ResourceGroupsServiceDataInterfaces enumMSDI)
		{
			// The CylaLia enum is converted to the SAP enum before the SAP call, and the resulting
			// data interface is wrapped with this bridge as its owner.
			return Wrapper.Wrapper.GetWrapper(resourcegroupsservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourceGroupsServiceDataInterfaces>(enumMSDI)), this);
		}
		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			return Wrapper.Wrapper.GetWrapper(resourcegroupsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
		}
		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			return Wrapper.Wrapper.GetWrapper(resourcegroupsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
		}
		public CylaLia.BaseLayer.DI.ResourceGroup Get(CylaLia.BaseLayer.DI.ResourceGroupParams pIResourceGroupParams)
		{
			// The argument must be a ResourceGroupParamsSap; for any other implementation the
			// as-cast gives null, and reading OriginalSapObject throws NullReferenceException.
			SAPbobsCOM.ResourceGroupParams _piresourcegroupparams=(pIResourceGroupParams as ResourceGroupParamsSap).OriginalSapObject;
			var retValue=resourcegroupsservice.Get(_piresourcegroupparams).GetWrapper(this);
			// The lambda captures the unwrapped params, so the descriptor can repeat the same SAP
			// Get later.
			disposables.Add(new DisposeDecriptor
			{
				BaseObject = retValue,
				GetOriginSAPValueMethod = () => resourcegroupsservice.Get(_piresourcegroupparams),
				NameMethod = "Get"
			});
			// Execute runs only after the SAP call has returned and its result has been wrapped
			// and registered.
			Execute(OriginalSapObject,"Get");
			return retValue;
		}
		public CylaLia.BaseLayer.DI.ResourceGroupParams Add(CylaLia.BaseLayer.DI.ResourceGroup pIResourceGroup)
		{
			// Both branches read OriginalSapObject through the same ResourceGroupSap cast.
			SAPbobsCOM.ResourceGroup _piresourcegroup=((pIResourceGroup is ResourceGroupSap) ? (pIResourceGroup as ResourceGroupSap).OriginalSapObject : (pIResourceGroup as ResourceGroupSap).OriginalSapObject);
			var retValue=resourcegroupsservice.Add(_piresourcegroup).GetWrapper(this);
			disposables.Add(new DisposeDecriptor
			{
				BaseObject = retValue,
				GetOriginSAPValueMethod = () => resourcegroupsservice.Add(_piresourcegroup),
				NameMethod = "Add"
			});
			Execute(OriginalSapObject,"Add");
			return retValue;
		}
		public void Update(CylaLia.BaseLayer.DI.ResourceGroup pIResourceGroup)
		{
			SAPbobsCOM.ResourceGroup _piresourcegroup=((pIResourceGroup is ResourceGroupSap) ? (pIResourceGroup as ResourceGroupSap).OriginalSapObject : (pIResourceGroup as ResourceGroupSap).OriginalSapObject);
			resourcegroupsservice.Update(_piresourcegroup);
			Execute(OriginalSapObject,"Update");
		}
		public void Delete(CylaLia.BaseLayer.DI.ResourceGroupParams pIResourceGroupParams)
		{
			SAPbobsCOM.ResourceGroupParams _piresourcegroupparams=(pIResourceGroupParams as ResourceGroupParamsSap).OriginalSapObject;
			resourcegroupsservice.Delete(_piresourcegroupparams);
			Execute(OriginalSapObject,"Delete");
		}
		public CylaLia.BaseLayer.DI.ResourceGroupParamsCollection GetList()
		{
			var retValue=resourcegroupsservice.GetList().GetWrapper(this);
			disposables.Add(new DisposeDecriptor
			{
				BaseObject = retValue,
				GetOriginSAPValueMethod = () => resourcegroupsservice.GetList(),
				NameMethod = "GetList"
			});
			Execute(OriginalSapObject,"GetList");
			return retValue;
		}
		public override void DisposeImp()
		{
			// The COM object is released first and then set to null, so later calls on this bridge
			// no longer reach the released object.
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject=null;
		}
		public override object GetOriginalSapObject()
		{
			return resourcegroupsservice;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// Because of the dynamic cast, the conversion is checked at run time, and an object
			// that is not a ResourceGroupsService throws there.
			this.resourcegroupsservice=(dynamic)newObject;
		}
	}
}
