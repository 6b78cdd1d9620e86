/*
 * Adapts an SAP Business One resource-capacities COM service to the program's own
 * ResourceCapacitiesService interface. Each call takes wrapper arguments, unwraps them to their
 * SAPbobsCOM objects, and calls the COM service. Results are wrapped again with this bridge as
 * owner. Except for Update, each call then records a descriptor in the inherited disposables list.
 * Every call ends with the inherited Execute, named after the method.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.ResourceCapacitiesService))]
	class ResourceCapacitiesServiceSap : BaseCOMBridge, ResourceCapacitiesService
	{
		/// <summary>
		/// Holds the wrapped COM service; DisposeImp sets it to null, so later calls fail with
		/// NullReferenceException.
		/// </summary>
		private SAPbobsCOM.ResourceCapacitiesService resourcecapacitiesservice;
		public SAPbobsCOM.ResourceCapacitiesService OriginalSapObject
		{
			get { return resourcecapacitiesservice; }
			private set
			{
				resourcecapacitiesservice = value;
			}
		}
		#region Constructor
		public ResourceCapacitiesServiceSap(SAPbobsCOM.ResourceCapacitiesService __resourcecapacitiesservice)
		{
OriginalSapObject = __resourcecapacitiesservice;
		}
		#endregion
		private string token;
		public string Token
		{
			get
			{
				return token;
			}
			set
			{
				token = value;
			}
		}
		public object GetDataInterface(ResourceCapacitiesServiceDataInterfaces enumMSDI)
		{
			// The program's enum is converted to the SAPbobsCOM enum before the COM call, and the
			// returned data interface is wrapped with this bridge as owner.
			return Wrapper.Wrapper.GetWrapper(resourcecapacitiesservice.GetDataInterface(enumMSDI.ConvertEnum < SAPbobsCOM.ResourceCapacitiesServiceDataInterfaces>()), this);
		}

		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			return Wrapper.Wrapper.GetWrapper(resourcecapacitiesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
		}

		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			return Wrapper.Wrapper.GetWrapper(resourcecapacitiesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
		}

		public ResourceCapacity Get(ResourceCapacityParams pIResourceCapacityParams)
		{
			// The argument must be a ResourceCapacityParamsSap; any other implementation makes the
			// as-cast yield null, and reading OriginalSapObject then throws
			// NullReferenceException.
			SAPbobsCOM.ResourceCapacityParams _piresourcecapacityparams = (pIResourceCapacityParams as ResourceCapacityParamsSap).OriginalSapObject;
			var wrapper = resourcecapacitiesservice.Get(_piresourcecapacityparams).GetWrapper(this);
			// The descriptor pairs the returned wrapper with a lambda that repeats the same COM
			// call, with the same captured unwrapped argument, plus the method name.
			disposables.Add(new DisposeDecriptor()
			{
				BaseObject = wrapper,
				GetOriginSAPValueMethod = () => { return resourcecapacitiesservice.Get(_piresourcecapacityparams); },
				NameMethod = "Get"
			});
			// Execute runs only after the COM call has returned and the descriptor is registered;
			// a COM exception skips both.
			Execute(this.OriginalSapObject, "Get");
			return wrapper;
		}

		public ResourceCapacityParams Add(ResourceCapacity pIResourceCapacity)
		{
			SAPbobsCOM.ResourceCapacity _piresourcecapacity = (pIResourceCapacity as ResourceCapacitySap).OriginalSapObject;
			var wrapper = resourcecapacitiesservice.Add(_piresourcecapacity).GetWrapper(this);
			disposables.Add(new DisposeDecriptor()
			{
				BaseObject = wrapper,
				GetOriginSAPValueMethod = () => { return resourcecapacitiesservice.Add(_piresourcecapacity); },
				NameMethod = "Add"
			});
			Execute(this.OriginalSapObject, "Add");
			return wrapper;
		}

		/// <summary>
		/// Update returns nothing, so no wrapper is made and no descriptor is recorded.
		/// </summary>
		public void Update(ResourceCapacity pIResourceCapacity)
		{
			SAPbobsCOM.ResourceCapacity p = (pIResourceCapacity as ResourceCapacitySap).OriginalSapObject;
			// The update is applied directly on the unwrapped COM object.
			resourcecapacitiesservice.Update(p);
			Execute(this.OriginalSapObject, "Update");
		}

		public ResourceCapacityParamsCollection GetList()
		{
			var wrapper = resourcecapacitiesservice.GetList().GetWrapper(this);
			disposables.Add(new DisposeDecriptor()
			{
				BaseObject = wrapper,
				GetOriginSAPValueMethod = () => { return resourcecapacitiesservice.GetList(); },
				NameMethod = "GetList"
			});
			Execute(this.OriginalSapObject, "GetList");
			return wrapper;
		}

		public ResourceCapacityParamsCollection GetListWithFilter(ResourceCapacityWithFilterParams pIResourceCapacityWithFilterParams)
		{
			SAPbobsCOM.ResourceCapacityWithFilterParams _piresourcecapacitywithfilterparams = (pIResourceCapacityWithFilterParams as ResourceCapacityWithFilterParamsSap).OriginalSapObject;
			var wrapper = resourcecapacitiesservice.GetListWithFilter(_piresourcecapacitywithfilterparams).GetWrapper(this);
			disposables.Add(new DisposeDecriptor()
			{
				BaseObject = wrapper,
				GetOriginSAPValueMethod = () => { return resourcecapacitiesservice.GetListWithFilter(_piresourcecapacitywithfilterparams); },
				NameMethod = "GetListWithFilter"
			});
			Execute(this.OriginalSapObject, "GetListWithFilter");
			return wrapper;
		}

		/// <summary>
		/// Releases the COM reference through the shared Memory helper, then clears the field so it
		/// is not used again.
		/// </summary>
		public override void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(resourcecapacitiesservice);
			resourcecapacitiesservice = null;
		}

		public override object GetOriginalSapObject()
		{
			return this.resourcecapacitiesservice;
		}

		/// <summary>
		/// A new object that is not a SAPbobsCOM.ResourceCapacitiesService throws
		/// InvalidCastException here.
		/// </summary>
		public override void SetOriginalSapObject(object newObject)
		{
			this.resourcecapacitiesservice = (SAPbobsCOM.ResourceCapacitiesService)newObject;
		}
	}
}
