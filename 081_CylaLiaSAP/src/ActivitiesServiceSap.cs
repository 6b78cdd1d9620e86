/*
 * Adapts the SAP Business One activities service to the library's own ActivitiesService interface
 * so that callers work with wrapper types and never touch SAPbobsCOM objects directly. Each
 * operation unwraps its argument to the underlying SAP object, calls the matching method on the
 * held service and passes the result through Wrapper.GetWrapper with this bridge as owner.
 * Operations that return a value also record a DisposeDecriptor in the inherited disposables list
 * before Execute is called with the method name. The held SAP reference is the single piece of
 * state, and DisposeImp releases it.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ActivitiesService))]
    class ActivitiesServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ActivitiesService
    {
        /// <summary>
        /// Backing field for OriginalSapObject; it is set once in the constructor and later only
        /// through SetOriginalSapObject or DisposeImp, which sets it to null.
        /// </summary>
        SAPbobsCOM.ActivitiesService _activitiesservice;
        public SAPbobsCOM.ActivitiesService OriginalSapObject
        {
            get => _activitiesservice;
            private set => _activitiesservice = value;
        }

        /// <summary>
        /// The service passed in is stored as is; no null check is made, so a null here only
        /// surfaces when an operation is first called.
        /// </summary>
        public ActivitiesServiceSap(SAPbobsCOM.ActivitiesService __activitiesservice)
        {
            OriginalSapObject = __activitiesservice;
        }

        string _token;
        public string Token
        {
            get => _token;

            set => _token = value;
        }

        public object GetDataInterface(CylaLia.BaseLayer.DI.ActivitiesServiceDataInterfaces enumMSDI)
        {
            // The library enum value is translated to the SAP enum before the SAP call, because
            // the two enum types cannot be passed for each other directly.
            var _enumMSDI = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ActivitiesServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterface(_enumMSDI), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        /// <summary>
        /// Pattern shared by every value-returning operation: unwrap the argument, call SAP, wrap
        /// the result, record a descriptor, then call Execute; keep this order when adding new
        /// members.
        /// </summary>
        public CylaLia.BaseLayer.DI.ActivityParams AddActivity(CylaLia.BaseLayer.DI.Activity pIActivity)
        {
            // The argument must be an ActivitySap; any other implementation makes the as-cast
            // yield null, and reading OriginalSapObject then throws NullReferenceException before
            // SAP is reached.
            var _piactivity = (pIActivity as ActivitySap).OriginalSapObject;
            var returnValue = Wrapper.Wrapper.GetWrapper(OriginalSapObject.AddActivity(_piactivity), this);
            // The descriptor keeps the wrapped result together with a lambda that repeats the same
            // SAP call using the captured unwrapped argument, plus the method name as a label.
            disposables.Add(new DisposeDecriptor { BaseObject = returnValue, GetOriginSAPValueMethod = () => OriginalSapObject.AddActivity(_piactivity), NameMethod = "AddActivity", });
            // Execute runs only after the SAP call has returned and the descriptor is recorded, so
            // an exception thrown by SAP skips both.
            Execute(OriginalSapObject, "AddActivity");
            return returnValue;
        }

        /// <summary>
        /// Void operations follow the same unwrap, call, Execute sequence but record no descriptor,
        /// since there is no returned object to track.
        /// </summary>
        public void UpdateActivity(CylaLia.BaseLayer.DI.Activity pIActivity)
        {
            var _piactivity = (pIActivity as ActivitySap).OriginalSapObject;
            OriginalSapObject.UpdateActivity(_piactivity);
            Execute(OriginalSapObject, "UpdateActivity");
        }

        public void DeleteActivity(CylaLia.BaseLayer.DI.ActivityParams pIActivityParams)
        {
            var _piactivityparams = (pIActivityParams as ActivityParamsSap).OriginalSapObject;
            OriginalSapObject.DeleteActivity(_piactivityparams);
            Execute(OriginalSapObject, "DeleteActivity");
        }

        public CylaLia.BaseLayer.DI.Activity GetActivity(CylaLia.BaseLayer.DI.ActivityParams pIActivityParams)
        {
            var _piactivityparams = (pIActivityParams as ActivityParamsSap).OriginalSapObject;
            var returnValue = Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetActivity(_piactivityparams), this);
            disposables.Add(new DisposeDecriptor { BaseObject = returnValue, GetOriginSAPValueMethod = () => OriginalSapObject.GetActivity(_piactivityparams), NameMethod = "GetActivity", });
            Execute(OriginalSapObject, "GetActivity");
            return returnValue;
        }

        /// <summary>
        /// Takes no argument, so the recorded lambda re-invokes GetActivityList with nothing
        /// captured except this bridge.
        /// </summary>
        public CylaLia.BaseLayer.DI.ActivitiesParams GetActivityList()
        {
            var returnValue = Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetActivityList(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = returnValue, GetOriginSAPValueMethod = () => OriginalSapObject.GetActivityList(), NameMethod = "GetActivityList", });
            Execute(OriginalSapObject, "GetActivityList");
            return returnValue;
        }

        public CylaLia.BaseLayer.DI.Activity GetSingleInstanceFromSeries(CylaLia.BaseLayer.DI.ActivityInstanceParams pIActivityInstanceParams)
        {
            var _piactivityinstanceparams = (pIActivityInstanceParams as ActivityInstanceParamsSap).OriginalSapObject;
            var returnValue = Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetSingleInstanceFromSeries(_piactivityinstanceparams), this);
            disposables.Add(new DisposeDecriptor { BaseObject = returnValue, GetOriginSAPValueMethod = () => OriginalSapObject.GetSingleInstanceFromSeries(_piactivityinstanceparams), NameMethod = "GetSingleInstanceFromSeries", });
            Execute(OriginalSapObject, "GetSingleInstanceFromSeries");
            return returnValue;
        }

        public CylaLia.BaseLayer.DI.ActivityParams UpdateSingleInstanceInSeries(CylaLia.BaseLayer.DI.Activity pIActivity)
        {
            var _piactivity = (pIActivity as ActivitySap).OriginalSapObject;
            var returnValue = Wrapper.Wrapper.GetWrapper(OriginalSapObject.UpdateSingleInstanceInSeries(_piactivity), this);
            disposables.Add(new DisposeDecriptor { BaseObject = returnValue, GetOriginSAPValueMethod = () => OriginalSapObject.UpdateSingleInstanceInSeries(_piactivity), NameMethod = "UpdateSingleInstanceInSeries", });
            Execute(OriginalSapObject, "UpdateSingleInstanceInSeries");
            return returnValue;
        }

        public void DeleteSingleInstanceFromSeries(CylaLia.BaseLayer.DI.ActivityInstanceParams pIActivityInstanceParams)
        {
            var _piactivityinstanceparams = (pIActivityInstanceParams as ActivityInstanceParamsSap).OriginalSapObject;
            OriginalSapObject.DeleteSingleInstanceFromSeries(_piactivityinstanceparams);
            Execute(OriginalSapObject, "DeleteSingleInstanceFromSeries");
        }

        public CylaLia.BaseLayer.DI.ActivityInstancesParams GetTopNActivityInstances(CylaLia.BaseLayer.DI.ActivityInstancesListParams pActivityInstancesListParams)
        {
            // Requires an ActivityInstancesListParamsSap; other implementations fail in the same
            // way as the ActivitySap cast above.
            var _pactivityinstanceslistparams = (pActivityInstancesListParams as ActivityInstancesListParamsSap).OriginalSapObject;
            var returnValue = Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetTopNActivityInstances(_pactivityinstanceslistparams), this);
            disposables.Add(new DisposeDecriptor { BaseObject = returnValue, GetOriginSAPValueMethod = () => OriginalSapObject.GetTopNActivityInstances(_pactivityinstanceslistparams), NameMethod = "GetTopNActivityInstances", });
            Execute(OriginalSapObject, "GetTopNActivityInstances");
            return returnValue;
        }

        public CylaLia.BaseLayer.DI.ActivitiesParams GetListByAttendUser(CylaLia.BaseLayer.DI.Activity pIActivity)
        {
            var _piactivity = (pIActivity as ActivitySap).OriginalSapObject;
            var returnValue = Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetListByAttendUser(_piactivity), this);
            disposables.Add(new DisposeDecriptor { BaseObject = returnValue, GetOriginSAPValueMethod = () => OriginalSapObject.GetListByAttendUser(_piactivity), NameMethod = "GetListByAttendUser", });
            Execute(OriginalSapObject, "GetListByAttendUser");
            return returnValue;
        }



        /// <summary>
        /// Releases the COM object through Memory.ReleaseCOMObject and then clears the reference,
        /// so any operation called on this bridge afterwards dereferences null.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // An object that is not a SAPbobsCOM.ActivitiesService becomes null through the
            // as-cast instead of raising an exception, which leaves this bridge without a service.
            OriginalSapObject = newObject as SAPbobsCOM.ActivitiesService;
        }
    }
}
