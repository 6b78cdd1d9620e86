/*
 * Exposes an SAP Business One external calls COM service through the ExternalCallsService
 * interface. Each method unwraps its wrapper argument to the underlying SAP object and forwards
 * the call to the held COM service. Where results are returned, they are wrapped with this
 * instance as owner. The base bridge then runs Execute with the method's name after each SendCall,
 * UpdateCall and GetCall.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ExternalCallsService))]
    internal class ExternalCallsServiceSap : BaseCOMBridge, ExternalCallsService
    {
        private SAPbobsCOM.ExternalCallsService externalcallsservice;


        public SAPbobsCOM.ExternalCallsService OriginalSapObject { get => externalcallsservice; private set => externalcallsservice = value; }
        public ExternalCallsServiceSap(SAPbobsCOM.ExternalCallsService __externalcallsservice)
        {
            externalcallsservice = __externalcallsservice;
        }
        private string token;

        public string Token { get => token; set => token = value; }

        public object GetDataInterface(ExternalCallsServiceDataInterfaces enumMSDI)
        {
            // The public enum is converted to the SAPbobsCOM enum first because the COM method
            // accepts only its own type.
            var p_enumMSDI =  Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ExternalCallsServiceDataInterfaces>(enumMSDI);
            return     Wrapper.Wrapper.GetWrapper(externalcallsservice.GetDataInterface(p_enumMSDI), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return     Wrapper.Wrapper.GetWrapper(externalcallsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return     Wrapper.Wrapper.GetWrapper(externalcallsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public ExternalCallParams SendCall(ExternalCall pIExternalCall)
        {
            // The argument must be an ExternalCallSap, since the as-cast yields null for any other
            // implementation and the property access then throws.
            var _piexternalcall = (pIExternalCall as ExternalCallSap).OriginalSapObject;
            
            var ret = externalcallsservice.SendCall(_piexternalcall).GetWrapper<SAPbobsCOM.ExternalCallParams>(this);
            // Registers the returned wrapper with a delegate that repeats the same COM call, under
            // the method's name, in the bridge's disposables list.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = ret,
                GetOriginSAPValueMethod = () => externalcallsservice.SendCall(_piexternalcall),
                NameMethod = "SendCall"
            });
            Execute(this.OriginalSapObject, "SendCall");
            return ret;
        }

        public void UpdateCall(ExternalCall pIExternalCall)
        {
            
            var _piexternalcall = (pIExternalCall as ExternalCallSap).OriginalSapObject;
            externalcallsservice.UpdateCall(_piexternalcall);
            Execute(this.OriginalSapObject, "UpdateCall");
        }

        public ExternalCall GetCall(ExternalCallParams pIExternalCallParams)
        {
            var _piexternalcallparams = (pIExternalCallParams as ExternalCallParamsSap).OriginalSapObject;

            var ret = externalcallsservice.GetCall(_piexternalcallparams).GetWrapper<SAPbobsCOM.ExternalCall>(this);
            // Same registration pattern as SendCall, so the base bridge tracks the returned call
            // wrapper too.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = ret,
                GetOriginSAPValueMethod = () => externalcallsservice.GetCall(_piexternalcallparams),
                NameMethod = "GetCall"
            });
            Execute(this.OriginalSapObject, "GetCall");
            return ret;
        }






        public override void DisposeImp()
        {
            // The setter writes the backing field, so any later call on this wrapper meets a null
            // COM service.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.externalcallsservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an incompatible object fails
            // here instead of at compile time.
            this.externalcallsservice = (dynamic)newObject;
        }
    }
}
