/*
 * Wraps a SAP Business One DI API material groups service behind the DI.MaterialGroupsService
 * interface. Each operation unwraps any wrapper argument to its SAP object, calls the held COM
 * service, wraps any returned SAP object with Wrapper.GetWrapper passing this instance as owner,
 * and then calls the base Execute with the operation name. Calls that return an object also add a
 * dispose descriptor to the base class's disposables list, holding the result and a delegate that
 * repeats the same SAP call. The base class reaches the held COM object through
 * GetOriginalSapObject and SetOriginalSapObject, and DisposeImp releases it.
 */
using System;
using SAPbobsCOM;
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using DI = CylaLia.BaseLayer.DI;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.MaterialGroupsService))]
    internal class MaterialGroupsServiceSap : BaseCom.BaseCOMBridge, DI.MaterialGroupsService
    {
        /// <summary>
        /// The wrapped COM service that every operation here calls, so it must be set before any
        /// call and is null after DisposeImp.
        /// </summary>
        SAPbobsCOM.MaterialGroupsService materialgroupsservice;
        public SAPbobsCOM.MaterialGroupsService OriginalSapObject {
            get 
            { 
                return materialgroupsservice; 
            }
            private set 
            { 
                materialgroupsservice = value; 
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MaterialGroupsServiceSap(SAPbobsCOM.MaterialGroupsService __materialgroupsservice)
        {
            materialgroupsservice = __materialgroupsservice;
        }
        /// <summary>
        /// Kept only for callers; no method in this class reads it.
        /// </summary>
        string token;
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
        public object GetDataInterface(DI.MaterialGroupsServiceDataInterfaces enumMSDI)
        {
            // Converts the caller's enum value to the SAPbobsCOM enum before asking the service
            // for the data interface, which is then wrapped with this instance as owner.
            SAPbobsCOM.MaterialGroupsServiceDataInterfaces _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.MaterialGroupsServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper(materialgroupsservice.GetDataInterface(_enummsdi), this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(materialgroupsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(materialgroupsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        public DI.MaterialGroupParams AddMaterialGroup(DI.MaterialGroup pIMaterialGroup)
        {
            // The argument must be a MaterialGroupSap; for any other implementation the as cast
            // yields null and reading OriginalSapObject throws NullReferenceException.
            SAPbobsCOM.MaterialGroup _pimaterialgroup = (pIMaterialGroup as MaterialGroupSap).OriginalSapObject;
            dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MaterialGroupParams>(materialgroupsservice.AddMaterialGroup(_pimaterialgroup), this);
            // The descriptor pairs the wrapped result with a delegate that calls AddMaterialGroup
            // on the service again with the same SAP object, tagged with the method name.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = result ,GetOriginSAPValueMethod = () => { return materialgroupsservice.AddMaterialGroup(_pimaterialgroup); },
                NameMethod = "AddMaterialGroup"});
            // Runs only after the SAP call has returned and the descriptor is registered, passing
            // the service object and the operation name.
            Execute(OriginalSapObject, "AddMaterialGroup");
            return result;
        }
        public void UpdateMaterialGroup(DI.MaterialGroup pIMaterialGroup)
        {
            SAPbobsCOM.MaterialGroup _pimaterialgroup = (pIMaterialGroup as MaterialGroupSap).OriginalSapObject;
            materialgroupsservice.UpdateMaterialGroup(_pimaterialgroup);
            Execute(OriginalSapObject, "UpdateMaterialGroup");
        }
        public void DeleteMaterialGroup(DI.MaterialGroupParams pIMaterialGroupParams)
        {
            // Same precondition as the material group cast: only a MaterialGroupParamsSap argument
            // yields a SAP object, anything else throws NullReferenceException.
            SAPbobsCOM.MaterialGroupParams _pimaterialgroupparams = (pIMaterialGroupParams as MaterialGroupParamsSap).OriginalSapObject;
            materialgroupsservice.DeleteMaterialGroup(_pimaterialgroupparams);
            Execute(OriginalSapObject, "DeleteMaterialGroup");
        }
        public DI.MaterialGroup GetMaterialGroup(DI.MaterialGroupParams pIMaterialGroupParams)
        {
            SAPbobsCOM.MaterialGroupParams _pimaterialgroupparams = (pIMaterialGroupParams as MaterialGroupParamsSap).OriginalSapObject;
            dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MaterialGroup>(materialgroupsservice.GetMaterialGroup(_pimaterialgroupparams), this);
            disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => { return materialgroupsservice.GetMaterialGroup(_pimaterialgroupparams); },
                NameMethod = "GetMaterialGroup"
            });
            Execute(OriginalSapObject, "GetMaterialGroup");
            return result;
        }
        public DI.MaterialGroupsParams GetMaterialGroupList()
        {
            // The list call takes no arguments, so the stored delegate can repeat it exactly as
            // written.
            dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MaterialGroupsParams>(materialgroupsservice.GetMaterialGroupList(), this);
            disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => { return materialgroupsservice.GetMaterialGroupList(); },
                NameMethod = "GetMaterialGroupList"
            });
            Execute(OriginalSapObject, "GetMaterialGroupList");
            return result;
        }
        public override void DisposeImp()
        {
            // Releases the COM object and then clears the field through the private setter; any
            // later operation on this instance would dereference null.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return materialgroupsservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object that is not a
            // SAPbobsCOM.MaterialGroupsService makes the runtime binder throw here.
            materialgroupsservice = (dynamic)newObject;
        }
    }
}
