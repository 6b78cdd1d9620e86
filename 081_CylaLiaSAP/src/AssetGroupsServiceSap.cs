/*
 * Exposes the SAP Business One DI API asset group service through the
 * CylaLia.BaseLayer.DI.AssetGroupsService interface. Each call unwraps CylaLia argument wrappers
 * to their SAPbobsCOM objects and invokes the COM service. Any COM result is wrapped via
 * Wrapper.GetWrapper with this instance as parent. Calls that return objects record the wrapper in
 * the inherited disposables list, along with a delegate that repeats the same service call, and
 * then call the inherited Execute with the method name. DisposeImp releases the held COM service,
 * and GetOriginalSapObject and SetOriginalSapObject read and replace it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

using NLog;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.AssetGroupsService))]
    internal class AssetGroupsServiceSap : BaseCOMBridge, BaseLayer.DI.AssetGroupsService
    {
        private SAPbobsCOM.AssetGroupsService assetgroupsservice;
        private string ipt;

        public SAPbobsCOM.AssetGroupsService OriginalSapObject
        {
            // Excluded from the PostSharp Log aspect, so reading the raw COM object is not logged.
            [Log(AttributeExclude = true)]
            get
            {
                return this.assetgroupsservice;
            }

            private set
            {
                this.assetgroupsservice = value;
            }
        }

        public AssetGroupsServiceSap(SAPbobsCOM.AssetGroupsService __assetgroupsservice) => this.assetgroupsservice = __assetgroupsservice;

        public string Token
        {
            // Reading the token is excluded from the PostSharp Log aspect.
            [Log(AttributeExclude = true)]
            get
            {
                return this.ipt;
            }

            set
            {
                this.ipt = value;
            }
        }

        /// <summary>
        /// Converts the CylaLia enum value to the matching SAPbobsCOM enum with Wrapper.ConvertEnum
        /// before asking the COM service. The wrapped result is returned typed only as object.
        /// </summary>
        public object GetDataInterface(BaseLayer.DI.AssetGroupsServiceDataInterfaces enumMSDI)
        {
            SAPbobsCOM.AssetGroupsServiceDataInterfaces _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AssetGroupsServiceDataInterfaces>((object)enumMSDI);
            return Wrapper.Wrapper.GetWrapper(this.assetgroupsservice.GetDataInterface(_enummsdi), this);
        }

        /// <summary>
        /// The file name and the XML string are passed to COM unchanged, and only the result is
        /// wrapped.
        /// </summary>
        public object GetDataInterfaceFromXMLFile(string bstrFileName) => CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.assetgroupsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);

        public object GetDataInterfaceFromXMLString(string bstrXMLString) => CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.assetgroupsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);

        public AssetGroup Get(AssetGroupParams pIAssetGroupParams)
        {
            // The as cast yields null for any argument that is not an AssetGroupParamsSap, so
            // reading OriginalSapObject then throws NullReferenceException.
            SAPbobsCOM.AssetGroupParams _piassetgroupparams = (pIAssetGroupParams as AssetGroupParamsSap).OriginalSapObject;
            object _wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetGroup>(this.assetgroupsservice.Get(_piassetgroupparams), this);
            // The descriptor's delegate captures the unwrapped params and repeats the Get call
            // whenever it is invoked, separately from the call already made above.
            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = _wrapper,
                GetOriginSAPValueMethod = (() => this.assetgroupsservice.Get(_piassetgroupparams)),
                NameMethod = nameof(Get)
            });
            this.Execute(this.OriginalSapObject, nameof(Get));
            return (AssetGroup)_wrapper;
        }

        public AssetGroupParams Add(AssetGroup pIAssetGroup)
        {
            // Same unwrapping as in Get: an argument that is not an AssetGroupSap leads to a
            // NullReferenceException here.
            SAPbobsCOM.AssetGroup _piassetgroup = (pIAssetGroup as AssetGroupSap).OriginalSapObject;
            object _wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetGroupParams>(this.assetgroupsservice.Add(_piassetgroup), this);
            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = _wrapper,
                GetOriginSAPValueMethod = (() => this.assetgroupsservice.Add(_piassetgroup)),
                NameMethod = nameof(Add)
            });
            this.Execute(this.OriginalSapObject, nameof(Add));
            return (AssetGroupParams)_wrapper;
        }

        /// <summary>
        /// Delete and Update return nothing, so unlike Get, Add and GetList they register no
        /// wrapper in disposables.
        /// </summary>
        public void Delete(AssetGroupParams pIAssetGroupParams)
        {
            SAPbobsCOM.AssetGroupParams assetGroupParams = (pIAssetGroupParams as AssetGroupParamsSap).OriginalSapObject;
            this.assetgroupsservice.Delete(assetGroupParams);
            this.Execute(this.OriginalSapObject, nameof(Delete));
        }

        public void Update(AssetGroup pIAssetGroup)
        {
            SAPbobsCOM.AssetGroup assetGroup = (pIAssetGroup as AssetGroupSap).OriginalSapObject;
            this.assetgroupsservice.Update(assetGroup);
            this.Execute(this.OriginalSapObject, nameof(Update));
        }

        public AssetGroupParamsCollection GetList()
        {
            // GetList takes no input, so its delegate repeats the call without capturing any
            // arguments.
            object _wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetGroupParamsCollection>(this.assetgroupsservice.GetList(), this);
            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = _wrapper,
                GetOriginSAPValueMethod = (() => this.assetgroupsservice.GetList()),
                NameMethod = nameof(GetList)
            });
            this.Execute(this.OriginalSapObject, nameof(GetList));
            return (AssetGroupParamsCollection)_wrapper;
        }

        public override void DisposeImp()
        {
            // Releases the COM service and then clears the field. Later calls that use the service
            // fail until SetOriginalSapObject supplies a new object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => this.assetgroupsservice;

        /// <summary>
        /// The cast throws InvalidCastException unless newObject is an
        /// SAPbobsCOM.AssetGroupsService or null.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => this.assetgroupsservice = (SAPbobsCOM.AssetGroupsService)newObject;
    }
}
