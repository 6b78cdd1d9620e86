/*
 * Adapts an SAPbobsCOM asset classes service to the program's own AssetClassesService interface by
 * holding the COM object and forwarding each call to it. Arguments arrive as wrapper objects and
 * are unwrapped to their underlying SAP objects, and SAP results are wrapped again with this
 * bridge passed as their parent. Get, Add and GetList also record each result in the inherited
 * disposables list, along with a delegate that repeats the same SAP call. Every service operation
 * ends by calling Execute with the method name, after the SAP call has returned.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AssetClassesService))]
    internal class AssetClassesServiceSap : BaseCOMBridge, AssetClassesService
    {
        private SAPbobsCOM.AssetClassesService assetclassesservice;
        public SAPbobsCOM.AssetClassesService OriginalSapObject { get => assetclassesservice; private set => assetclassesservice = value; }

        public AssetClassesServiceSap(SAPbobsCOM.AssetClassesService __assetclassesservice)
        {
            assetclassesservice = __assetclassesservice;
        }

        private string token;
        public string Token
        {
            get => token;
            set => token = value;
        }

        /// <summary>
        /// The program's enum is converted to the SAP enum given as the type argument before the
        /// call, and the SAP object that comes back is wrapped with this bridge as its parent.
        /// </summary>
        public object GetDataInterface(AssetClassesServiceDataInterfaces enumMSDI)
        {
            var _enumMSDI = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AssetClassesServiceDataInterfaces>(enumMSDI);
            var result = assetclassesservice.GetDataInterface(_enumMSDI);
            return Wrapper.Wrapper.GetWrapper(result, this);
        }


        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            var result = assetclassesservice.GetDataInterfaceFromXMLFile(bstrFileName);
            return Wrapper.Wrapper.GetWrapper(result, this);
        }


        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            var result = assetclassesservice.GetDataInterfaceFromXMLString(bstrXMLString);
            return Wrapper.Wrapper.GetWrapper(result, this);
        }


        public AssetClass Get(AssetClassParams pIAssetClassParams)
        {
            // The argument must be an AssetClassParamsSap; with any other type, or with null, the
            // as cast yields null and reading OriginalSapObject throws a NullReferenceException
            // before SAP is called.
            SAPbobsCOM.AssetClassParams _piassetclassparams = (pIAssetClassParams as AssetClassParamsSap).OriginalSapObject;
            var result = Wrapper.Wrapper.GetWrapper(assetclassesservice.Get(_piassetclassparams), this);
            // The descriptor holds the wrapped result together with a lambda that repeats the same
            // SAP call using the already unwrapped argument, tagged with this method's name.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => assetclassesservice.Get(_piassetclassparams),
                NameMethod = nameof(Get)
            });
            Execute(OriginalSapObject, nameof(Get));
            return result;
        }

        public AssetClassParams Add(AssetClass pIAssetClass)
        {
            SAPbobsCOM.AssetClass _piassetclass = (pIAssetClass as AssetClassSap).OriginalSapObject;
            var result = Wrapper.Wrapper.GetWrapper(assetclassesservice.Add(_piassetclass), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => assetclassesservice.Add(_piassetclass),
                NameMethod = nameof(Add)
            });
            Execute(OriginalSapObject, nameof(Add));
            return result;
        }

        /// <summary>
        /// Unlike Get, Add and GetList, Delete and Update return nothing, so they add no descriptor
        /// to disposables and only forward the call and then run Execute.
        /// </summary>
        public void Delete(AssetClassParams pIAssetClassParams)
        {
            SAPbobsCOM.AssetClassParams _piassetclassparams = (pIAssetClassParams as AssetClassParamsSap).OriginalSapObject;
            assetclassesservice.Delete(_piassetclassparams);
            Execute(OriginalSapObject, nameof(Delete));
        }

        public void Update(AssetClass pIAssetClass)
        {
            SAPbobsCOM.AssetClass _piassetclass = (pIAssetClass as AssetClassSap).OriginalSapObject;
            assetclassesservice.Update(_piassetclass);
            Execute(OriginalSapObject, nameof(Update));
        }

        public AssetClassParamsCollection GetList()
        {
            var result = Wrapper.Wrapper.GetWrapper(assetclassesservice.GetList(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => assetclassesservice.GetList(),
                NameMethod = nameof(GetList)
            });
            Execute(OriginalSapObject, nameof(GetList));
            return result;
        }




        /// <summary>
        /// Releases the held COM object through Memory and then clears the field, so any later
        /// forwarded call on this instance hits a null service.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return assetclassesservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is resolved at run time, so an object that is not an
            // SAPbobsCOM.AssetClassesService fails here with a binder exception rather than at
            // compile time.
            assetclassesservice = (dynamic)newObject;
        }
    }
}
