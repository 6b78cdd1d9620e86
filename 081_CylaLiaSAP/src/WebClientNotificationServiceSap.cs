/*
 * Adapts an SAP Business One web client notification COM service to the CylaLia DI interface, so
 * callers pass and receive wrappers instead of SAPbobsCOM types. Each operation unwraps its
 * wrapper argument, calls the COM method of the same name, and wraps any result with
 * Wrapper.GetWrapper, using this instance as owner. Get, Add and GetList also record a dispose
 * descriptor in the inherited disposables list. Those three, along with Update and Delete, then
 * call Execute with their method name. DisposeImp releases the held COM reference, and
 * SetOriginalSapObject replaces it.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WebClientNotificationService))]
    class WebClientNotificationServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientNotificationService,IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        /// <summary>
        /// Every forwarding method dereferences this, so it must be non-null from construction
        /// until DisposeImp clears it.
        /// </summary>
        private SAPbobsCOM.WebClientNotificationService webclientnotificationservice;
        /// <summary>
        /// Only the Token property reads or writes this; no method here uses it.
        /// </summary>
        private string token;
       
        public SAPbobsCOM.WebClientNotificationService OriginalSapObject
        {
            get { return webclientnotificationservice; }
            private set { webclientnotificationservice = value; }
        }

        /// <summary>
        /// The COM object passed here is the one DisposeImp later releases.
        /// </summary>
        public WebClientNotificationServiceSap(SAPbobsCOM.WebClientNotificationService __webclientnotificationservice)
        {
            webclientnotificationservice = __webclientnotificationservice;
        }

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

        public object GetDataInterface(CylaLia.BaseLayer.DI.WebClientNotificationServiceDataInterfaces enumMSDI)
        {
                
                // The CylaLia enum is mapped to the SAP enum by ConvertEnum before the call.
                // Unlike Get or GetList, no dispose descriptor is recorded and Execute is not
                // called.
                object _value= CylaLia.SAP.Wrapper.Wrapper.GetWrapper( webclientnotificationservice.GetDataInterface(CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.WebClientNotificationServiceDataInterfaces>(enumMSDI)),this);
                return _value;

        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
                
                object _value= CylaLia.SAP.Wrapper.Wrapper.GetWrapper( webclientnotificationservice.GetDataInterfaceFromXMLFile(bstrFileName),this);
                return _value;

        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
                
                object _value= CylaLia.SAP.Wrapper.Wrapper.GetWrapper( webclientnotificationservice.GetDataInterfaceFromXMLString(bstrXMLString),this);
                return _value;

        }

        public CylaLia.BaseLayer.DI.WebClientNotification Get(CylaLia.BaseLayer.DI.WebClientNotificationParams pIWebClientNotificationParams)
        {
                
            
                // The as cast yields null for null or for any argument that is not a
                // WebClientNotificationParamsSap, and reading OriginalSapObject then throws
                // NullReferenceException, so only this layer's SAP wrappers are accepted.
                SAPbobsCOM.WebClientNotificationParams _piwebclientnotificationparams = (pIWebClientNotificationParams as WebClientNotificationParamsSap).OriginalSapObject;
                object _value= CylaLia.SAP.Wrapper.Wrapper.GetWrapper(webclientnotificationservice.Get(_piwebclientnotificationparams),this);
                // The descriptor keeps the wrapper together with a lambda that repeats the COM Get
                // call with the same unwrapped parameters, labelled "Get".
                disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = _value, GetOriginSAPValueMethod = () => { return webclientnotificationservice.Get(_piwebclientnotificationparams); }, NameMethod = "Get" });
                Execute(OriginalSapObject, "Get");
                // Throws InvalidCastException if GetWrapper returned an object that does not
                // implement WebClientNotification.
                return (WebClientNotification)_value;
            
            
            

        }

        public CylaLia.BaseLayer.DI.WebClientNotificationParams Add(CylaLia.BaseLayer.DI.WebClientNotification pIWebClientNotification)
        {
                
            
                SAPbobsCOM.WebClientNotification _piwebclientnotification = (pIWebClientNotification as WebClientNotificationSap).OriginalSapObject;
                object _value= CylaLia.SAP.Wrapper.Wrapper.GetWrapper(webclientnotificationservice.Add(_piwebclientnotification),this);
                disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = _value, GetOriginSAPValueMethod = () => { return webclientnotificationservice.Add(_piwebclientnotification); }, NameMethod = "Add" });
                Execute(OriginalSapObject, "Add");
                return (WebClientNotificationParams)_value;
            
            
            

        }

        public void Update(CylaLia.BaseLayer.DI.WebClientNotification pIWebClientNotification)
        {
                
            
                // The same unwrapping rule applies: anything other than a WebClientNotificationSap
                // fails with NullReferenceException. Nothing is returned, so nothing is wrapped or
                // recorded.
                SAPbobsCOM.WebClientNotification p = (pIWebClientNotification as WebClientNotificationSap).OriginalSapObject;
                webclientnotificationservice.Update(p);
                Execute(OriginalSapObject, "Update");
            
            
            

        }

        public void Delete(CylaLia.BaseLayer.DI.WebClientNotificationParams pIWebClientNotificationParams)
        {
                
            
                SAPbobsCOM.WebClientNotificationParams p = (pIWebClientNotificationParams as WebClientNotificationParamsSap).OriginalSapObject;
                webclientnotificationservice.Delete(p);
                Execute(OriginalSapObject, "Delete");
            
            
            

        }

        public CylaLia.BaseLayer.DI.WebClientNotificationParamsCollection GetList()
        {
                
                object _value= CylaLia.SAP.Wrapper.Wrapper.GetWrapper(webclientnotificationservice.GetList(),this);
                // The lambda calls GetList again rather than reusing the first result.
                disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = _value, GetOriginSAPValueMethod = () => { return webclientnotificationservice.GetList(); }, NameMethod = "GetList" });
                Execute(OriginalSapObject, "GetList");
                return (WebClientNotificationParamsCollection )_value;

        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared. Afterwards every
            // forwarding method throws NullReferenceException until SetOriginalSapObject supplies
            // a new object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return webclientnotificationservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Objects of another type throw InvalidCastException, while null is accepted and
            // leaves the wrapper unusable.
            webclientnotificationservice =   (SAPbobsCOM.WebClientNotificationService)newObject;
        }
    }
}
