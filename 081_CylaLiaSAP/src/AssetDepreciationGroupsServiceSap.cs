/*
 * Adapts the SAP Business One asset depreciation group service COM object to the
 * CylaLia.BaseLayer.DI interface. Each operation unwraps incoming wrapper arguments to their SAP
 * objects, calls the COM service, and wraps any returned COM object with Wrapper.GetWrapper,
 * passing this bridge as its owner. Get, Add and GetList also record the result in the inherited
 * disposables list. Get, Add, Delete, Update and GetList then call the inherited Execute with the
 * operation name after the COM call returns.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AssetDepreciationGroupsService))]
    class AssetDepreciationGroupsServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AssetDepreciationGroupsService
    {
        /// <summary>
        /// The wrapped COM service that every operation calls; it is null after DisposeImp and can
        /// be replaced through SetOriginalSapObject.
        /// </summary>
        private SAPbobsCOM.AssetDepreciationGroupsService assetdepreciationgroupsservice;
        
        public SAPbobsCOM.AssetDepreciationGroupsService OriginalSapObject
        {
            get { return assetdepreciationgroupsservice; }
            private set { assetdepreciationgroupsservice = value; }
        }

        public AssetDepreciationGroupsServiceSap(SAPbobsCOM.AssetDepreciationGroupsService __assetdepreciationgroupsservice)
        {
            assetdepreciationgroupsservice = __assetdepreciationgroupsservice;
        }

        private string token;
        public string Token
        {
get{ return token;}
set { token= value; }
        }

        /// <summary>
        /// The base-layer enum is mapped to the SAP enum with ConvertEnum. The three
        /// GetDataInterface methods neither register a disposable nor call Execute.
        /// </summary>
        public object GetDataInterface(CylaLia.BaseLayer.DI.AssetDepreciationGroupsServiceDataInterfaces enumMSDI)
        {
SAPbobsCOM.AssetDepreciationGroupsServiceDataInterfaces _enummsdi = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AssetDepreciationGroupsServiceDataInterfaces>(enumMSDI);
return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(assetdepreciationgroupsservice.GetDataInterface(_enummsdi), this);
        }
         
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(assetdepreciationgroupsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
         
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(assetdepreciationgroupsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
         
        public CylaLia.BaseLayer.DI.AssetDepreciationGroup Get(CylaLia.BaseLayer.DI.AssetDepreciationGroupParams pIAssetDepreciationGroupParams)
        {
// The argument must be an AssetDepreciationGroupParamsSap; any other implementation makes the
// as-cast null and the member access throws before the service is called.
SAPbobsCOM.AssetDepreciationGroupParams _piassetdepreciationgroupparams = (pIAssetDepreciationGroupParams as AssetDepreciationGroupParamsSap).OriginalSapObject;
var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetDepreciationGroup>( assetdepreciationgroupsservice.Get(_piassetdepreciationgroupparams),this);
// The descriptor keeps the wrapped result and a lambda that repeats the same service call with the
// same unwrapped parameters, tagged with the method name.
disposables.Add(new DisposeDecriptor { BaseObject = result ,GetOriginSAPValueMethod = () => { return assetdepreciationgroupsservice.Get(_piassetdepreciationgroupparams); }, NameMethod = "Get" });
Execute(OriginalSapObject, "Get");
return result;
        }
         
        public CylaLia.BaseLayer.DI.AssetDepreciationGroupParams Add(CylaLia.BaseLayer.DI.AssetDepreciationGroup pIAssetDepreciationGroup)
        {
// Same rule as in Get: the argument must be an AssetDepreciationGroupSap. The returned params
// object identifies the group the service just created.
SAPbobsCOM.AssetDepreciationGroup _piassetdepreciationgroup = (pIAssetDepreciationGroup as AssetDepreciationGroupSap).OriginalSapObject;
var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetDepreciationGroupParams>( assetdepreciationgroupsservice.Add(_piassetdepreciationgroup),this);
disposables.Add(new DisposeDecriptor { BaseObject = result ,GetOriginSAPValueMethod = () => { return assetdepreciationgroupsservice.Add(_piassetdepreciationgroup); }, NameMethod = "Add" });
Execute(OriginalSapObject, "Add");
return result;
        }
         
        /// <summary>
        /// Delete and Update return nothing, so no wrapper or disposable descriptor is created;
        /// only Execute follows the COM call.
        /// </summary>
        public void Delete(CylaLia.BaseLayer.DI.AssetDepreciationGroupParams pIAssetDepreciationGroupParams)
        {
SAPbobsCOM.AssetDepreciationGroupParams _piassetdepreciationgroupparams = (pIAssetDepreciationGroupParams as AssetDepreciationGroupParamsSap).OriginalSapObject;
assetdepreciationgroupsservice.Delete(_piassetdepreciationgroupparams);
Execute(OriginalSapObject, "Delete");
        }
         
        public void Update(CylaLia.BaseLayer.DI.AssetDepreciationGroup pIAssetDepreciationGroup)
        {
SAPbobsCOM.AssetDepreciationGroup _piassetdepreciationgroup = (pIAssetDepreciationGroup as AssetDepreciationGroupSap).OriginalSapObject;
assetdepreciationgroupsservice.Update(_piassetdepreciationgroup);
Execute(OriginalSapObject, "Update");
        }
         
        public CylaLia.BaseLayer.DI.AssetDepreciationGroupParamsCollection GetList()
        {
// GetList takes no arguments, so its stored lambda simply calls GetList again.
var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetDepreciationGroupParamsCollection>( assetdepreciationgroupsservice.GetList(),this);
disposables.Add(new DisposeDecriptor { BaseObject = result ,GetOriginSAPValueMethod = () => { return assetdepreciationgroupsservice.GetList(); }, NameMethod = "GetList" });
Execute(OriginalSapObject, "GetList");
return result;
        }

        public override void DisposeImp()
        {

            try
            {
                // The COM object is released first, and the field is then cleared so this bridge
                // no longer refers to the released object.
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
OriginalSapObject = null;
                            }
            catch (Exception)
            {
                throw;
            }
        }

        public override object GetOriginalSapObject()
        {
        
            try
            {
                return assetdepreciationgroupsservice;
            }
            catch (Exception)
            {

                throw;
            }
        }

        public override void SetOriginalSapObject(object newObject)
        {

            try
            {
                // The cast throws InvalidCastException if the object is not an
                // AssetDepreciationGroupsService; the catch rethrows it unchanged.
                assetdepreciationgroupsservice = (SAPbobsCOM.AssetDepreciationGroupsService)newObject;
                }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
