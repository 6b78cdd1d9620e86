using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;
using System.Linq;
using System.Resources;

namespace CylaLia.SAP
{
    /// <summary>
    /// Wrapper for the service of Web Client dashboards. 
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientDashboardService))]
    [Log]
    [LogException]
    class WebClientDashboardServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientDashboardService, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Private object referencing orginal DiAPI object.
        /// </summary>
        private SAPbobsCOM.WebClientDashboardService webclientdashboardservice;

        /// <summary>
        /// Public property representing orginal DiAPI object. 
        /// </summary>
        public SAPbobsCOM.WebClientDashboardService OriginalSapObject
        {
            get
            {
                return webclientdashboardservice;
            }
            private set
            {
                webclientdashboardservice = value;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public WebClientDashboardServiceSap(SAPbobsCOM.WebClientDashboardService __webclientdashboardservice)
        {
            webclientdashboardservice = __webclientdashboardservice;
        }

        /// <summary>
        /// Public property representing the token. 
        /// </summary>
        public string Token
        {
            get { return std; }
            set { std = value; }
        }

        private string std;

        /// <summary>
        /// Method returning data interface of the given type.
        /// </summary>
        public object GetDataInterface(CylaLia.BaseLayer.DI.WebClientDashboardServiceDataInterfaces enumMSDI)
        {
            // The add-on enum is mapped onto the DI API enum before the call; its values must have
            // a counterpart there.
            SAPbobsCOM.WebClientDashboardServiceDataInterfaces _enumMSDI = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.WebClientDashboardServiceDataInterfaces>(enumMSDI);
            // The service itself is passed as owner of the wrapper.
            object result = Wrapper.Wrapper.GetWrapper(webclientdashboardservice.GetDataInterface(_enumMSDI), this);
            return result;
        }

        /// <summary>
        /// Method returning data interface from the XML file path.
        /// </summary>
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            object result = Wrapper.Wrapper.GetWrapper(webclientdashboardservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
            return result;
        }

        /// <summary>
        /// Method returning data interface from an XML string.
        /// </summary>
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            object result = Wrapper.Wrapper.GetWrapper(webclientdashboardservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
            return result;
        }

        /// <summary>
        /// Method returning a Web Client Dashboard object.
        /// </summary>
        public CylaLia.BaseLayer.DI.WebClientDashboard Get(CylaLia.BaseLayer.DI.WebClientDashboardParams pIWebClientDashboardParams)
        {
            // The parameters must be a WebClientDashboardParamsSap; any other implementation or
            // null makes the as-cast yield null, and reading OriginalSapObject then throws
            // NullReferenceException.
            var _piwebclientdashboardparams = (pIWebClientDashboardParams as WebClientDashboardParamsSap).OriginalSapObject;
            dynamic result = Wrapper.Wrapper.GetWrapper(webclientdashboardservice.Get(_piwebclientdashboardparams), this);
            // Records the wrapped result so it can be released later, with a callback that calls
            // Get again on the same parameters to fetch the underlying DI API value.
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return webclientdashboardservice.Get(_piwebclientdashboardparams); }, NameMethod = "Get" });
            // Runs only after the wrapper is built and tracked, so a failing service call never
            // reaches this step.
            Execute(OriginalSapObject, "Get");
            return result;
        }

        /// <summary>
        /// Method adding a Web Client Dashboard object.
        /// </summary>
        public CylaLia.BaseLayer.DI.WebClientDashboardParams Add(CylaLia.BaseLayer.DI.WebClientDashboard pIWebClientDashboard)
        {
            // The dashboard must be a WebClientDashboardSap, or the as-cast yields null and this
            // line throws NullReferenceException before anything is sent to the service.
            var _piwebclientdashboard = (pIWebClientDashboard as WebClientDashboardSap).OriginalSapObject;
            dynamic result = Wrapper.Wrapper.GetWrapper(webclientdashboardservice.Add(_piwebclientdashboard), this);
            // Tracks the returned parameters for later release; the callback repeats the Add call
            // with the same dashboard to fetch the underlying value.
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return webclientdashboardservice.Add(_piwebclientdashboard); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return result;
        }

        /// <summary>
        /// Method updating the setting of a Web Client Dashboard.
        /// </summary>
        public void Update(CylaLia.BaseLayer.DI.WebClientDashboard pIWebClientDashboard)
        {
            // Same precondition as Add: only a WebClientDashboardSap supplies an underlying DI API
            // object.
            SAPbobsCOM.WebClientDashboard _pIWebClientDashboard = (pIWebClientDashboard as WebClientDashboardSap).OriginalSapObject;
            webclientdashboardservice.Update(_pIWebClientDashboard);
            Execute(OriginalSapObject, "Update");
        }

        /// <summary>
        /// Method deleting a Web Client Dashboard object.
        /// </summary>
        public void Delete(CylaLia.BaseLayer.DI.WebClientDashboardParams pIWebClientDashboardParams)
        {
            // Only a WebClientDashboardParamsSap supplies the underlying parameters; any other
            // type throws NullReferenceException here.
            SAPbobsCOM.WebClientDashboardParams _pIWebClientDashboardParams = (pIWebClientDashboardParams as WebClientDashboardParamsSap).OriginalSapObject;
            webclientdashboardservice.Delete(_pIWebClientDashboardParams);
            Execute(OriginalSapObject, "Delete");
        }

        /// <summary>
        /// Method returning list of all Web Client Dashboard objects.
        /// </summary>
        public CylaLia.BaseLayer.DI.WebClientDashboardParamsCollection GetList()
        {
            dynamic result = Wrapper.Wrapper.GetWrapper(webclientdashboardservice.GetList(), this);
            // Tracks the returned collection for later release; the callback requests a fresh list
            // from the service.
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return webclientdashboardservice.GetList(); }, NameMethod = "GetList" });
            Execute(OriginalSapObject, "GetList");
            return result;
        }

        /// <summary>
        /// Impementation for BaseSAP Dispose.
        /// </summary>
        public override void DisposeImp()
        {
            // Releases the COM object first, then clears the reference so later reads of
            // OriginalSapObject return null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        /// <summary>
        /// Returns orginal DiAPI object.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return webclientdashboardservice;
        }

        /// <summary>
        /// Sets orginal DiAPI object.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object that is not a
            // WebClientDashboardService throws RuntimeBinderException here.
            webclientdashboardservice = (dynamic)newObject;
        }
    }
}
