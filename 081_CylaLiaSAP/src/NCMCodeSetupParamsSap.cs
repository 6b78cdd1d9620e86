/*
 * Wraps an SAP Business One DI API NCM code setup parameters COM object, forwarding property
 * access and XML serialization to it. XML file writes and all XML loads then call the inherited
 * Execute with the method name. The base bridge reaches the wrapped object through
 * GetOriginalSapObject and SetOriginalSapObject.
 */
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(NCMCodeSetupParams))]
    class NCMCodeSetupParamsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.NCMCodeSetupParams
    {
        NCMCodeSetupParams ncmcodesetupparams = default(NCMCodeSetupParams);
        string token;
        public NCMCodeSetupParams OriginalSapObject { get { return ncmcodesetupparams; } private set { ncmcodesetupparams = value; } }
        public NCMCodeSetupParamsSap(NCMCodeSetupParams __ncmcodesetupparams) { ncmcodesetupparams = __ncmcodesetupparams; }
        public string Token { get { return token; } set { token = value; } }
        public int AbsEntry { get { return ncmcodesetupparams.AbsEntry; } set { ncmcodesetupparams.AbsEntry = value; } }
        public string NCMCode { get { return ncmcodesetupparams.NCMCode; } }
        public string Description { get { return ncmcodesetupparams.Description; } }
        /// <summary>
        /// Execute runs only after the wrapped call returns; ToXMLString and GetXMLSchema skip it.
        /// </summary>
        public void ToXMLFile(string bstrFileName) { ncmcodesetupparams.ToXMLFile(bstrFileName); Execute(OriginalSapObject, "ToXMLFile"); }
        public string ToXMLString() { return ncmcodesetupparams.ToXMLString(); }
        public string GetXMLSchema() { return ncmcodesetupparams.GetXMLSchema(); }
        public void FromXMLFile(string bstrFileName) { ncmcodesetupparams.FromXMLFile(bstrFileName); Execute(OriginalSapObject, "FromXMLFile"); }
        public void FromXMLString(string bstrXML) { ncmcodesetupparams.FromXMLString(bstrXML); Execute(OriginalSapObject, "FromXMLString"); }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field after release makes later member calls throw
            // NullReferenceException instead of touching the released COM object.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return ncmcodesetupparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object of another type
            // fails here rather than at compile time.
            ncmcodesetupparams = (dynamic)newObject;
        }
    }
}
