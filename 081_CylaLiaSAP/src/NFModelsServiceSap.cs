using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// Binds this wrapper to the SAPbobsCOM.NFModelsService COM type.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.NFModelsService))]
    class NFModelsServiceSap : BaseCOMBridge, NFModelsService
    {
        SAPbobsCOM.NFModelsService nfmodelsservice;
        string token;
        public SAPbobsCOM.NFModelsService OriginalSapObject
        {
            get => nfmodelsservice; private set =>
                    nfmodelsservice = value;
        }

        /// <summary>
        /// Takes ownership of the COM service; it is released in DisposeImp.
        /// </summary>
        public NFModelsServiceSap(SAPbobsCOM.NFModelsService __nfmodelsservice)
        {
            nfmodelsservice = __nfmodelsservice;
        }

        public string Token
        {
            get => token;
            set =>
                token = value;
        }

        /// <summary>
        /// Get Data Interface
        /// </summary>        
        /// <param name="enumMSDI">The type f Data Interface https://help.sap.com/doc/saphelp_sbo91/9.1/en-us/6e/a439ca6b294c61a97018c45bbc085e/content.htm?no_cache=true</param>        
        /// <returns>A requested Data Interface file</returns>
        public object GetDataInterface(NFModelsServiceDataInterfaces enumMSDI)
        {
            // The wrapper enum is converted to the COM enum before the call.
            var _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.NFModelsServiceDataInterfaces>(enumMSDI);
            // The returned interface is wrapped with this service as owner.
            return Wrapper.Wrapper.GetWrapper(nfmodelsservice.GetDataInterface(_enummsdi), this);
        }

        /// <summary>
        /// Gets a formats file structure
        /// </summary>
        /// <param name="bstrFileName">xmlfile name</param>
        /// <returns>Formats file structure</returns>
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(nfmodelsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        /// <summary>
        /// Gets a formats file structure
        /// </summary>
        /// <param name="bstrXMLString">Formats file</param>
        /// <returns>Formats file structure</returns>
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(nfmodelsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        /// <summary>
        /// Adds a new NF model.
        /// </summary>
        /// <param name="pINFModel">The object containing information regarding the NF model which needs to get added.</param>
        /// <returns>NFModelParams object identifying the added NF model.</returns>
        public NFModelParams Add(NFModel pINFModel)
        {
            // The argument must be an NFModelSap; any other NFModel implementation makes the cast
            // yield null and the property access throws before the service is called.
            var _pinfmodel = (pINFModel as NFModelSap).OriginalSapObject;
            var result =  Wrapper.Wrapper.GetWrapper<SAPbobsCOM.NFModelParams>(nfmodelsservice.Add(_pinfmodel), this);
            // The descriptor keeps a delegate that repeats the same service call, so the tracked
            // result can be obtained again from the component; the descriptor is matched by the
            // name "Add".
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => nfmodelsservice.Add(_pinfmodel),
                NameMethod = "Add"
            });
            // Runs after the result is registered in disposables, so the shared handler sees the
            // call only once its result is tracked for release.
            Execute(OriginalSapObject, "Add");
            return result;
        }
        /// <summary>
        /// Updates an existing NF model.
        /// </summary>
        /// <param name="pINFModel">The object containing information regarding the NF model which needs to get updated.</param>
        public void Update(NFModel pINFModel)
        {
            var _pinfnodel = (pINFModel as NFModelSap).OriginalSapObject;
            nfmodelsservice.Update(_pinfnodel);
            // Update and Delete return nothing, so no result is tracked; only the call is
            // reported.
            Execute(OriginalSapObject, "Update");
        }
        /// <summary>
        /// Deletes an existing NF model.
        /// </summary>
        /// <param name="pINFModelParams">The object containing parameters regarding the NF model which needs to get deleted.</param>
        public void Delete(NFModelParams pINFModelParams)
        {
            // The parameters must come from this wrapper layer, as with Add, or the access throws
            // NullReferenceException.
            var _pinfmodel = (pINFModelParams as NFModelParamsSap).OriginalSapObject;
            nfmodelsservice.Delete(_pinfmodel);
            Execute(OriginalSapObject, "Delete");
        }

        /// <summary>
        /// Returns an existing NF model.
        /// </summary>
        /// <param name="pINFModelParams">The object containing parameters regarding the NF model to be returned.</param>
        /// <returns></returns>
        public NFModel Get(NFModelParams pINFModelParams)
        {
            var _pinfmodelparams = (pINFModelParams as NFModelParamsSap).OriginalSapObject;
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.NFModel>(nfmodelsservice.Get(_pinfmodelparams), this);
            // Tracks the returned model like Add does; the delegate repeats Get with the same
            // captured parameters object.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => nfmodelsservice.Get(_pinfmodelparams),
                NameMethod = "Get"
            });
            Execute(OriginalSapObject, "Get");
            return result;
        }

        /// <summary>
        /// Gets all NF models.
        /// </summary>
        /// <returns></returns>
        public NFModelsParams GetList()
        {
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.NFModelsParams>(nfmodelsservice.GetList(), this);
            // GetList takes no input, so the stored delegate always repeats the same parameterless
            // call.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => nfmodelsservice.GetList(),
                NameMethod = "GetList"
            });
            Execute(OriginalSapObject, "GetList");
            return result;
        }

        /// <summary>
        /// Releases the COM component and clears the reference, so a method called after disposal
        /// dereferences null.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return nfmodelsservice;
        }

        /// <summary>
        /// Replaces the underlying component without releasing the previous one; the dynamic value
        /// must be an SAPbobsCOM.NFModelsService or the assignment fails at run time.
        /// </summary>
        public override void SetOriginalSapObject(dynamic newObject)
        {
            nfmodelsservice = newObject;
        }
    }
}
