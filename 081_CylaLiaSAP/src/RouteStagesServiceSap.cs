/*
 * Adapts a SAPbobsCOM RouteStagesService COM object to the CylaLia.BaseLayer.DI.RouteStagesService
 * interface. Each call first unwraps any wrapper arguments to their underlying COM objects and
 * forwards the call to the held service. Any COM object that comes back is wrapped through
 * Wrapper.GetWrapper, with this instance as parent. Calls that return an object also add a dispose
 * descriptor to the inherited disposables list before the inherited Execute runs with the method's
 * name. After DisposeImp, every forwarding method dereferences a null service.
 */
using System;

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.RouteStagesService))]
    class RouteStagesServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.RouteStagesService
    {
        private string _token;
        public string Token { get { return _token; } set { _token = value; } }
        #region Constructors
        public SAPbobsCOM.RouteStagesService OriginalSapObject { get; private set; }
        public RouteStagesServiceSap(SAPbobsCOM.RouteStagesService __routestagesservice)
        {
            OriginalSapObject = __routestagesservice;
        }
        #endregion
        
        public object GetDataInterface(RouteStagesServiceDataInterfaces enumMSDI)
        {

            SAPbobsCOM.RouteStagesServiceDataInterfaces _enumMSDI;
            object result;
            // ConvertEnum maps the base-layer enum value onto the SAPbobsCOM enum of the same name
            // before the COM call.
            _enumMSDI = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RouteStagesServiceDataInterfaces>(enumMSDI);
            result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterface(_enumMSDI), this);
            return (object)result;
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {

            object result;
            result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterfaceFromXMLFile(bstrFileName), this);
            return (object)result;
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {

            object result;
            result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterfaceFromXMLString(bstrXMLString), this);
            return (object)result;
        }

        public RouteStage Get(BaseLayer.DI.RouteStageParams pIRouteStageParams)
        {
            RouteStage result;
            // The argument must be a RouteStageParamsSap. Any other implementation makes the
            // as-cast null, and reading OriginalSapObject then throws NullReferenceException
            // before the COM call.
            SAPbobsCOM.RouteStageParams _piroutestageparams = (pIRouteStageParams as RouteStageParamsSap).OriginalSapObject;
            var returnValue = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.RouteStage>(OriginalSapObject.Get(_piroutestageparams),this);;
            // The descriptor holds the wrapper and a delegate that repeats the same COM Get with
            // the same params, tagged "Get". It is added before Execute runs.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = returnValue, GetOriginSAPValueMethod = () => OriginalSapObject.Get(_piroutestageparams), NameMethod = "Get" });
            Execute(OriginalSapObject, "Get");
            result = returnValue;
            return result;
        }
        
        public RouteStageParams Add(RouteStage pIRouteStage)
        {
            RouteStageParams result;
            SAPbobsCOM.RouteStage _piroutestage = (pIRouteStage as RouteStageSap).OriginalSapObject;
            var returnValue = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.RouteStageParams>(OriginalSapObject.Add(_piroutestage),this);;
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = returnValue, GetOriginSAPValueMethod = () => OriginalSapObject.Add(_piroutestage), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            result = returnValue;
            return result;
        }
        
        public void Update(RouteStage pIRouteStage)
        {

            // The same unwrapping rule applies here with RouteStageSap. Update returns nothing, so
            // no wrapper or descriptor is recorded.
            SAPbobsCOM.RouteStage _piroutestage = (pIRouteStage as RouteStageSap).OriginalSapObject;

            OriginalSapObject.Update(_piroutestage);
            Execute(OriginalSapObject, "Update");
        }
        
        public void Delete(BaseLayer.DI.RouteStageParams pIRouteStageParams)
        {

            SAPbobsCOM.RouteStageParams _piroutestageparams = (pIRouteStageParams as RouteStageParamsSap).OriginalSapObject;

            OriginalSapObject.Delete(_piroutestageparams);
            Execute(OriginalSapObject, "Delete");
        }
        
        public RouteStageParamsCollection GetList()
        {
            RouteStageParamsCollection result;
            var returnValue = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.RouteStageParamsCollection>(OriginalSapObject.GetList(),this);;
            // GetList takes no arguments, so the stored delegate just calls GetList again on
            // whatever service is held.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = returnValue, GetOriginSAPValueMethod = () => OriginalSapObject.GetList(), NameMethod = "GetList" });
            Execute(OriginalSapObject, "GetList");
            result = returnValue;
            return result;
        }
        #region IBaseSap Members

        public override void DisposeImp()
        {
            // Releases the COM reference and then clears the property.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // This is a direct cast, so an object that is not a RouteStagesService throws
            // InvalidCastException and the previous object stays in place.
            this.OriginalSapObject = (SAPbobsCOM.RouteStagesService)newObject;
        }
        #endregion
    }
}
