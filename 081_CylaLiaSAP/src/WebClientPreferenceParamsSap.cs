/*
 * Wraps a SAPbobsCOM WebClientPreferenceParams object behind the CylaLia interface, forwarding
 * Guid and the XML import and export calls to the held object. Each void call is followed by
 * Execute with the held object and the method's name; the string-returning calls are not. Token
 * lives only in this wrapper and never reaches the COM object. After DisposeImp the field is null,
 * so any forwarding call throws until SetOriginalSapObject supplies a new object.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientPreferenceParams))]
    internal class WebClientPreferenceParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientPreferenceParams
    {
        /* Original SAP object */
        SAPbobsCOM.WebClientPreferenceParams webclientpreferenceparams;

        /* Public access to Original SAP Object */
        public SAPbobsCOM.WebClientPreferenceParams OriginalSapObject { get { return webclientpreferenceparams; } private set { webclientpreferenceparams = value; } }

        public WebClientPreferenceParamsSap(SAPbobsCOM.WebClientPreferenceParams __webclientpreferenceparams)
        {
            webclientpreferenceparams = __webclientpreferenceparams;
        }

        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public string Guid
        {
            get { return webclientpreferenceparams.Guid; }
            set { webclientpreferenceparams.Guid = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            webclientpreferenceparams.ToXMLFile(bstrFileName);
            // Runs only after the COM call has returned, so Execute gets the object in the state
            // that call left it.
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return webclientpreferenceparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return webclientpreferenceparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            webclientpreferenceparams.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            webclientpreferenceparams.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releases before clearing the field, so the helper still receives the live reference.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.webclientpreferenceparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to run time, so an incompatible object fails
            // here with an exception rather than at compile time.
            this.webclientpreferenceparams = (dynamic)newObject;
        }

    }
}
