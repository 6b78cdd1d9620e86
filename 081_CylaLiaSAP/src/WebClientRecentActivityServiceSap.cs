/*
 * Adapts a SAPbobsCOM WebClientRecentActivityService to the BaseLayer.DI interface. Each operation
 * takes the wrapped argument's SAP object and calls the COM service. Get, Add and GetList wrap the
 * COM result through Wrapper.GetWrapper with this instance as owner and record it in disposables
 * with a lambda that repeats the call. Every service call is followed by Execute with the method's
 * name. DisposeImp releases the held COM object.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientRecentActivityService))]
    internal class WebClientRecentActivityServiceSap : BaseCOMBridge, BaseLayer.DI.WebClientRecentActivityService
    {
        /// <summary>
        /// The private setter lets DisposeImp clear the reference after releasing it.
        /// </summary>
        public SAPbobsCOM.WebClientRecentActivityService OriginalSapObject { get { return webclientrecentactivityservice; } private set { webclientrecentactivityservice = value; } }
        private SAPbobsCOM.WebClientRecentActivityService webclientrecentactivityservice;
        private string taj;
        public WebClientRecentActivityServiceSap(SAPbobsCOM.WebClientRecentActivityService __webclientrecentactivityservice) { webclientrecentactivityservice = __webclientrecentactivityservice; }
        /// <summary>
        /// Token only stores and returns the value in taj; nothing else in this class reads it.
        /// </summary>
        public string Token { get { return taj; } set { taj = value; } }
        public object GetDataInterface(CylaLia.BaseLayer.DI.WebClientRecentActivityServiceDataInterfaces enumMSDI)
        {
            // Maps the BaseLayer enum onto the SAPbobsCOM enum of the same name before the COM
            // call.
            SAPbobsCOM.WebClientRecentActivityServiceDataInterfaces _enummsdi = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.WebClientRecentActivityServiceDataInterfaces>(enumMSDI);
            // The cast to dynamic makes the choice of GetWrapper overload happen at run time,
            // based on the actual type the COM call returns.
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(webclientrecentactivityservice.GetDataInterface(_enummsdi) as dynamic, this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName) { return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(webclientrecentactivityservice.GetDataInterfaceFromXMLFile(bstrFileName) as dynamic, this); }
        public object GetDataInterfaceFromXMLString(string bstrXMLString) { return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(webclientrecentactivityservice.GetDataInterfaceFromXMLString(bstrXMLString) as dynamic, this); }
        public CylaLia.BaseLayer.DI.WebClientRecentActivity Get(CylaLia.BaseLayer.DI.WebClientRecentActivityParams pIWebClientRecentActivityParams)
        {
            // If the argument is null or not a WebClientRecentActivityParamsSap, the as-cast
            // yields null and reading OriginalSapObject throws NullReferenceException before any
            // COM call.
            SAPbobsCOM.WebClientRecentActivityParams _piwebclientrecentactivityparams = (pIWebClientRecentActivityParams as WebClientRecentActivityParamsSap).OriginalSapObject;
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientRecentActivity>(webclientrecentactivityservice.Get(_piwebclientrecentactivityparams), this);
            // The lambda reads the webclientrecentactivityservice field when it runs, not when it
            // is created. After SetOriginalSapObject it replays Get with the same SAP params
            // against the newly stored object.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => webclientrecentactivityservice.Get(_piwebclientrecentactivityparams), NameMethod = nameof(Get) });
            // Runs only after the COM call has returned, so a COM exception skips both the
            // registration above and this step.
            Execute(OriginalSapObject, nameof(Get));
            return result;
        }
        public CylaLia.BaseLayer.DI.WebClientRecentActivityParams Add(CylaLia.BaseLayer.DI.WebClientRecentActivity pIWebClientRecentActivity)
        {
            // This has the same as-cast rule as Get: any argument that is not a
            // WebClientRecentActivitySap throws NullReferenceException.
            SAPbobsCOM.WebClientRecentActivity _piwebclientrecentactivity = (pIWebClientRecentActivity as WebClientRecentActivitySap).OriginalSapObject;
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientRecentActivityParams>(webclientrecentactivityservice.Add(_piwebclientrecentactivity), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => webclientrecentactivityservice.Add(_piwebclientrecentactivity), NameMethod = nameof(Add) });
            Execute(OriginalSapObject, nameof(Add));
            return result;
        }
        public void Update(CylaLia.BaseLayer.DI.WebClientRecentActivity pIWebClientRecentActivity)
        {
            SAPbobsCOM.WebClientRecentActivity _piwebclientrecentactivity = (pIWebClientRecentActivity as WebClientRecentActivitySap).OriginalSapObject;
            // Update and Delete return nothing from COM, so no wrapper or dispose descriptor is
            // created for them.
            webclientrecentactivityservice.Update(_piwebclientrecentactivity);
            Execute(OriginalSapObject, nameof(Update));
        }
        public void Delete(CylaLia.BaseLayer.DI.WebClientRecentActivityParams pIWebClientRecentActivityParams)
        {
            SAPbobsCOM.WebClientRecentActivityParams _piwebclientrecentactivityparams = (pIWebClientRecentActivityParams as WebClientRecentActivityParamsSap).OriginalSapObject;
            webclientrecentactivityservice.Delete(_piwebclientrecentactivityparams);
            Execute(OriginalSapObject, nameof(Delete));
        }
        public CylaLia.BaseLayer.DI.WebClientRecentActivityParamsCollection GetList()
        {
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientRecentActivityParamsCollection>(webclientrecentactivityservice.GetList(), this);
            // The recorded lambda re-fetches the entire list, not a single entry.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => webclientrecentactivityservice.GetList(), NameMethod = nameof(GetList) });
            Execute(OriginalSapObject, nameof(GetList));
            return result;
        }
        public override void DisposeImp()
        {
            // Clearing the property after the release keeps later calls from using the released
            // COM object.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return webclientrecentactivityservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic assignment is converted at run time. Null stores null, and an object of
            // another type fails at run time instead of being silently stored.
            webclientrecentactivityservice = newObject as dynamic;
        }
    }
}
