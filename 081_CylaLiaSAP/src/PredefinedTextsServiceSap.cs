/*
 * Exposes an SAP Business One PredefinedTextsService through the CylaLia.BaseLayer.DI interface by
 * forwarding each call to the held COM object. Arguments arrive as interface types and are cast to
 * their Sap wrappers to reach the underlying COM objects. COM results are wrapped again with
 * Wrapper.GetWrapper, with this service passed as owner. Methods that return an object also add a
 * DisposeDecriptor to disposables, and every service operation then calls Execute with its method
 * name.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.PredefinedTextsService))]
    class PredefinedTextsServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.PredefinedTextsService
    {
        /// <summary>
        /// The one COM object every method forwards to; DisposeImp clears it and
        /// SetOriginalSapObject replaces it, so later calls use whatever it then holds.
        /// </summary>
        private SAPbobsCOM.PredefinedTextsService predefinedtextsservice;

        public SAPbobsCOM.PredefinedTextsService OriginalSapObject
        {
            get { return predefinedtextsservice; }
            private set { predefinedtextsservice = value; }
        }

        public PredefinedTextsServiceSap(SAPbobsCOM.PredefinedTextsService __predefinedtextsservice)
        {
            this.predefinedtextsservice = __predefinedtextsservice;
        }

        /// <summary>
        /// Only stored and returned here; nothing else in this class reads it.
        /// </summary>
        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public object GetDataInterface(CylaLia.BaseLayer.DI.PredefinedTextsServiceDataInterfaces enumMSDI)
        {
            // ConvertEnum maps the BaseLayer enum value to the SAPbobsCOM enum before the call,
            // and the untyped GetWrapper overload is why the result is returned as object.
            return Wrapper.Wrapper.GetWrapper(predefinedtextsservice.GetDataInterface(CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.PredefinedTextsServiceDataInterfaces>(enumMSDI)), this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(predefinedtextsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(predefinedtextsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        public CylaLia.BaseLayer.DI.PredefinedTextParams AddPredefinedText(CylaLia.BaseLayer.DI.PredefinedText pIPredefinedText)
        {
            // The argument must be a PredefinedTextSap; any other implementation makes the as-cast
            // yield null, and reading OriginalSapObject then throws NullReferenceException.
            SAPbobsCOM.PredefinedText _pipredefinedtext = (pIPredefinedText as PredefinedTextSap).OriginalSapObject;
            var predefinedTextParams = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PredefinedTextParams>(predefinedtextsservice.AddPredefinedText(_pipredefinedtext), this);
            // The lambda captures the COM argument and reads the field when invoked, so calling it
            // repeats the add against the service object held at that moment.
            disposables.Add(new DisposeDecriptor() { BaseObject = predefinedTextParams, GetOriginSAPValueMethod = () => { return predefinedtextsservice.AddPredefinedText(_pipredefinedtext); }, NameMethod = "AddPredefinedText" });
            // Runs only after the result is wrapped and registered, and receives the raw COM
            // service rather than this wrapper.
            Execute(OriginalSapObject, "AddPredefinedText");
            return predefinedTextParams;
        }

        public void UpdatePredefinedText(CylaLia.BaseLayer.DI.PredefinedText pIPredefinedText)
        {
            SAPbobsCOM.PredefinedText _pipredefinedtext = (pIPredefinedText as PredefinedTextSap).OriginalSapObject;
            predefinedtextsservice.UpdatePredefinedText(_pipredefinedtext);
            Execute(OriginalSapObject, "UpdatePredefinedText");
        }
        public void DeletePredefinedText(CylaLia.BaseLayer.DI.PredefinedTextParams pIPredefinedTextParams)
        {
            SAPbobsCOM.PredefinedTextParams _pipredefinedtextparams = (pIPredefinedTextParams as PredefinedTextParamsSap).OriginalSapObject;
            predefinedtextsservice.DeletePredefinedText(_pipredefinedtextparams);
            Execute(OriginalSapObject, "DeletePredefinedText");
        }
        public CylaLia.BaseLayer.DI.PredefinedText GetPredefinedText(CylaLia.BaseLayer.DI.PredefinedTextParams pIPredefinedTextParams)
        {
            SAPbobsCOM.PredefinedTextParams _pipredefinedtextparams = (pIPredefinedTextParams as PredefinedTextParamsSap).OriginalSapObject;
            var predefinedText = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PredefinedText>(predefinedtextsservice.GetPredefinedText(_pipredefinedtextparams), this);
            // Same pattern as in AddPredefinedText: the descriptor pairs the wrapper with a lambda
            // that refetches the text using the same captured params.
            disposables.Add(new DisposeDecriptor() { BaseObject = predefinedText, GetOriginSAPValueMethod = () => { return predefinedtextsservice.GetPredefinedText(_pipredefinedtextparams); }, NameMethod = "GetPredefinedText" });
            Execute(OriginalSapObject, "GetPredefinedText");
            return predefinedText;
        }
        public CylaLia.BaseLayer.DI.PredefinedTextsParams GetPredefinedTextList()
        {
            var predefinedTextParams = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PredefinedTextsParams>(predefinedtextsservice.GetPredefinedTextList(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = predefinedTextParams, GetOriginSAPValueMethod = () => { return predefinedtextsservice.GetPredefinedTextList(); }, NameMethod = "GetPredefinedTextList" });
            Execute(OriginalSapObject, "GetPredefinedTextList");
            return predefinedTextParams;
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Goes through the private setter, so GetOriginalSapObject returns null after disposal
            // and forwarded calls would dereference null.
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return predefinedtextsservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to run time, so an object that is not a
            // PredefinedTextsService throws there instead of failing to compile.
            this.predefinedtextsservice = (dynamic)newObject;
        }
    }
}
