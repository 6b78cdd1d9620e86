/*
 * Wraps a SAPbobsCOM CostCenterTypesService COM object behind the base-layer
 * CostCenterTypesService interface. Each operation unwraps its base-layer arguments to their SAP
 * objects through OriginalSapObject, calls the COM service, and wraps any returned SAP object with
 * Wrapper.GetWrapper, passing this bridge as owner. The add and get calls also record their result
 * in disposables, then report the method name to Execute. DisposeImp releases the held COM object
 * and clears the field.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CostCenterTypesService))]
    class CostCenterTypesServiceSap : BaseCOMBridge
    , CylaLia.BaseLayer.DI.CostCenterTypesService
    , CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Every operation goes through this field, and DisposeImp sets it to null, so calls made
        /// after disposal dereference null.
        /// </summary>
        private SAPbobsCOM.CostCenterTypesService costcentertypesservice;
        private String token;
        public SAPbobsCOM.CostCenterTypesService OriginalSapObject
        {
            get
            {
                return costcentertypesservice; ;
            }
            private set
            {
                costcentertypesservice = value;
            }
        }

        public CostCenterTypesServiceSap(SAPbobsCOM.CostCenterTypesService __costcentertypesservice)
        {
            costcentertypesservice = __costcentertypesservice;
        }
        public String Token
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
        public object GetDataInterface(CylaLia.BaseLayer.DI.CostCenterTypesServiceDataInterfaces enumMSDI)
        {
            // The base-layer enum is mapped to the SAP enum by ConvertEnum before the call. Unlike
            // the add and get results, the wrapped data interface is not recorded in disposables.
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper((this.costcentertypesservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CostCenterTypesServiceDataInterfaces>(enumMSDI))), this);
        }
        public object GetDataInterfaceFromXMLFile(String bstrFileName)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper((this.costcentertypesservice.GetDataInterfaceFromXMLFile(bstrFileName)), this);
        }
        public object GetDataInterfaceFromXMLString(String bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper((this.costcentertypesservice.GetDataInterfaceFromXMLString(bstrXMLString)), this);
        }
        public CylaLia.BaseLayer.DI.CostCenterTypeParams AddCostCenterType(CylaLia.BaseLayer.DI.CostCenterType pICostCenterType)
        {
            // The argument must be a CostCenterTypeSap. For any other implementation the as-cast
            // yields null and reading OriginalSapObject throws NullReferenceException.
            SAPbobsCOM.CostCenterType _picostcentertype = (pICostCenterType as CostCenterTypeSap).OriginalSapObject;
            dynamic sapObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CostCenterTypeParams>(this.costcentertypesservice.AddCostCenterType(_picostcentertype), this);
            // The descriptor pairs the returned wrapper with a lambda that captures the unwrapped
            // argument and repeats AddCostCenterType whenever it is invoked.
            disposables.Add(new DisposeDecriptor { BaseObject = sapObject, GetOriginSAPValueMethod = () => this.costcentertypesservice.AddCostCenterType(_picostcentertype), NameMethod = "AddCostCenterType" });
            // Execute runs only after the COM call has returned. If the call throws, nothing is
            // registered and Execute is skipped.
            Execute(OriginalSapObject, "AddCostCenterType");
            return sapObject;
        }

        public void UpdateCostCenterType(CylaLia.BaseLayer.DI.CostCenterType pICostCenterType)
        {
            SAPbobsCOM.CostCenterType p;
            p = (pICostCenterType as CostCenterTypeSap).OriginalSapObject;
            // The update returns nothing, so there is no wrapper and no disposables entry.
            this.costcentertypesservice.UpdateCostCenterType(p);
            Execute(OriginalSapObject, "UpdateCostCenterType");
        }
        public void DeleteCostCenterType(CylaLia.BaseLayer.DI.CostCenterTypeParams pICostCenterTypeParams)
        {
            SAPbobsCOM.CostCenterTypeParams p;
            // The same as-cast rule applies: the argument must be a CostCenterTypeParamsSap.
            p = (pICostCenterTypeParams as CostCenterTypeParamsSap).OriginalSapObject;
            this.costcentertypesservice.DeleteCostCenterType(p);
            Execute(OriginalSapObject, "DeleteCostCenterType");
        }
        public CylaLia.BaseLayer.DI.CostCenterType GetCostCenterType(CylaLia.BaseLayer.DI.CostCenterTypeParams pICostCenterTypeParams)
        {
            SAPbobsCOM.CostCenterTypeParams _picostcentertypeparams = (pICostCenterTypeParams as CostCenterTypeParamsSap).OriginalSapObject;
            dynamic p = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CostCenterType>((this.costcentertypesservice.GetCostCenterType(_picostcentertypeparams)), this);
            // The lambda re-fetches the cost center type with the same captured params object.
            disposables.Add(new DisposeDecriptor { BaseObject = p, GetOriginSAPValueMethod = () => this.costcentertypesservice.GetCostCenterType(_picostcentertypeparams), NameMethod = "GetCostCenterType" });
            Execute(OriginalSapObject, "GetCostCenterType");
            return p;
        }
        public CylaLia.BaseLayer.DI.CostCenterTypesParams GetCostCenterTypeList()
        {
            // This call takes no argument, so the recorded lambda repeats the plain list call.
            dynamic p = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CostCenterTypesParams>((this.costcentertypesservice.GetCostCenterTypeList()), this);
            disposables.Add(new DisposeDecriptor { BaseObject = p, GetOriginSAPValueMethod = () => this.costcentertypesservice.GetCostCenterTypeList(), NameMethod = "GetCostCenterTypeList" });
            Execute(OriginalSapObject, "GetCostCenterTypeList");
            return p;
        }
        public override void DisposeImp()
        {
            // Goes through the private setter so that both the COM object and the field reference
            // are cleared.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.costcentertypesservice;
        }

        public override void SetOriginalSapObject(Object newObject)
        {
            // The direct cast throws InvalidCastException for any other type, while null passes
            // through and clears the field.
            this.costcentertypesservice = (SAPbobsCOM.CostCenterTypesService)newObject;
        }

    }
}
