using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using ResourceParams = CylaLia.BaseLayer.DI.ResourceParams;
using ResourcesService = SAPbobsCOM.ResourcesService;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute ties this class to the SAP ResourcesService type that it wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.ResourcesService))]
    class ResourcesServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ResourcesService, IBaseSap
    {
        #region Private properites

        private SAPbobsCOM.ResourcesService resourcesservice;
        private string token;

        #endregion Private properites

        #region Public properites

        public SAPbobsCOM.ResourcesService OriginalSapObject
        {
            get
            {
                return resourcesservice;
            }
            private set
            {
                resourcesservice = value;
            }
        }

        #endregion Public properites

        /// <summary>
        /// Constructor
        /// </summary>
        public ResourcesServiceSap(SAPbobsCOM.ResourcesService __resourcesservice)
        {
            resourcesservice = __resourcesservice;
        }

        /// <summary>
        /// Token
        /// The session unique token
        /// </summary>
        /// <returns></returns>
        public string Token { get { return token; } set { this.token = value; } }

        public object GetDataInterface(CylaLia.BaseLayer.DI.ResourcesServiceDataInterfaces enumMSDI)
        {
            // The base-layer enum is converted to the SAP enum before the call, and the returned
            // SAP object is wrapped with this service as its owner.
            return Wrapper.Wrapper.GetWrapper(resourcesservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourcesServiceDataInterfaces>(enumMSDI)), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            // The file name goes to SAP unchanged, and the result is wrapped but not added to
            // disposables.
            return Wrapper.Wrapper.GetWrapper(resourcesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(resourcesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        /// <summary>
        /// This method retrieves data about the specified resource.
        /// 
        /// <param name="pIResourceParams"/>
        /// Type: ResourceParams
        /// The parameter of the Get method of the ResourcesService object of type Resource defines the resource that is to be retrieved
        /// 
        /// <returns/>
        /// Returns an object of type Resource.
        /// 
        /// </summary>
        public CylaLia.BaseLayer.DI.Resource Get(ResourceParams pIResourceParams)
        {
            // The 'as' cast yields null for any ResourceParams not created by this layer, so only
            // ResourceParamsSap instances work here; other implementations fail when
            // OriginalSapObject is read.
            var _piresourceparams = ((pIResourceParams) as ResourceParamsSap).OriginalSapObject;

            var result = Wrapper.Wrapper.GetWrapper(resourcesservice.Get(_piresourceparams), this);
            // The descriptor keeps the wrapper together with a delegate that repeats the same SAP
            // call, so the wrapped object can be released on dispose or fetched again from the
            // service later.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => resourcesservice.Get(_piresourceparams), NameMethod = "Get" });
            // Execute runs only after the SAP call has returned and the result has been
            // registered, so the result is already tracked under the name "Get" when Execute runs.
            Execute(OriginalSapObject, "Get");

            return (CylaLia.BaseLayer.DI.Resource)result;
        }

        /// <summary>
        /// This method adds the specified new resource.
        /// 
        /// <param name="pIResource"/>
        /// Type: Resource
        /// The parameter of the Add method of the ResourcesService object of type Resource defines the resource that are to be added. At minimum, the Resource object must define the name property of the new resource.
        /// 
        /// <returns/>
        /// Returns an object of type ResourceParams.
        /// 
        /// </summary>
        public ResourceParams Add(CylaLia.BaseLayer.DI.Resource pIResource)
        {
            // Only ResourceSap instances carry the underlying SAP Resource; any other Resource
            // implementation turns into null here.
            var _piresource = ((pIResource) as ResourceSap).OriginalSapObject;

            var result = Wrapper.Wrapper.GetWrapper(resourcesservice.Add(_piresource), this);
            // The stored delegate calls Add again on the same SAP object, so invoking it to fetch
            // the value again adds another resource rather than rereading this one.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => resourcesservice.Add(_piresource), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");

            return (ResourceParams)result;
        }

        /// <summary>
        /// This method updates data about a specific resource.
        /// 
        /// <param name="pIResource"/>
        /// Type: Resource
        /// The parameter of the Update method of the ResourcesService object of type Resource defines the new data for the resource. The value of the Name property must identify the resource to which the new data applies. 
        /// 
        /// </summary>
        public void Update(CylaLia.BaseLayer.DI.Resource pIResource)
        {
            // Update and Delete return nothing, so there is no wrapper to register in disposables;
            // only Execute follows the SAP call.
            var _piresource = ((pIResource) as ResourceSap).OriginalSapObject;
            resourcesservice.Update(_piresource);
            Execute(OriginalSapObject, "Update");

        }

        /// <summary>
        /// This method deletes the specified resource.
        /// 
        /// <param name="pIResourceParams"/>
        /// Type: ResourceParams
        /// The parameter of the Delete method of the ResourcesService object of type ResourceParams defines the resource that is to be deleted. The Name property of the ResourceParams object must identify an existing Resource.
        /// 
        /// </summary>
        public void Delete(ResourceParams pIResourceParams)
        {
            var _piresourceparams = ((pIResourceParams) as ResourceParamsSap).OriginalSapObject;
            resourcesservice.Delete(_piresourceparams);
            Execute(OriginalSapObject, "Delete");

        }

        /// <summary>
        /// This method retrieves all resources.
        /// 
        /// <returns/>
        /// Returns an object of type ResourceParamsCollection.
        /// 
        /// </summary>
        public CylaLia.BaseLayer.DI.ResourceParamsCollection GetList()
        {
            var result = Wrapper.Wrapper.GetWrapper(resourcesservice.GetList(), this);
            // GetList takes no arguments, so the stored delegate can always be replayed to get a
            // fresh list from the service.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => resourcesservice.GetList(), NameMethod = "GetList" });
            Execute(OriginalSapObject, "GetList");

            return (CylaLia.BaseLayer.DI.ResourceParamsCollection)result;
        }

        /// <summary>
        /// This method adds a linked item for a resource item.
        /// 
        /// <param name="pIResourceParams"/>
        /// Type: ResourceParams
        /// The parameter of the CreateLinkedItem method of the ResourcesService object of type ResourceParams defines the resource that is to be processed. The Name property of the ResourceParams object must identify an existing resource item.
        /// 
        /// </summary>
        public void CreateLinkedItem(ResourceParams pIResourceParams)
        {
            var _piresourceparams = ((pIResourceParams) as ResourceParamsSap).OriginalSapObject;
            resourcesservice.CreateLinkedItem(_piresourceparams);
            Execute(OriginalSapObject, "CreateLinkedItem");

        }

        #region ObjectsBase

        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared; after this, every method
            // that uses resourcesservice works on null.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return resourcesservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion defers the type check to run time, so an object that is not a
            // SAP ResourcesService fails here instead of at compile time.
            resourcesservice = (dynamic)newObject;
        }

        #endregion ObjectsBase
    }
}
