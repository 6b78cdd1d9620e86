/*
 * Wraps an SAPbobsCOM WebClientVariantParams COM object behind the DI interface and forwards Guid
 * and the XML methods to it. Token is kept in the wrapper alone. ToXMLFile, FromXMLFile and
 * FromXMLString then call the base bridge's Execute with the wrapped object and the method name,
 * while the string-returning methods do not. After DisposeImp the wrapped reference is null, so
 * the wrapper must not be used again.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [global::CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(global::SAPbobsCOM.WebClientVariantParams))]
    internal class WebClientVariantParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientVariantParams
    {
        private SAPbobsCOM.WebClientVariantParams webclientvariantparams;
        /// <summary>
        /// The COM object never receives this value.
        /// </summary>
        private string token;

        public SAPbobsCOM.WebClientVariantParams OriginalSapObject
        {
            get => webclientvariantparams; private set => webclientvariantparams = value;
        }

        public WebClientVariantParamsSap(SAPbobsCOM.WebClientVariantParams __webclientvariantparams)
        {
            webclientvariantparams = __webclientvariantparams;
        }

        public string Token
        {
            get => token;
            set => token = value;
        }

        public string Guid
        {
            get => webclientvariantparams.Guid;
            set => webclientvariantparams.Guid = value;
        }

        public void ToXMLFile(string bstrFileName)
        {
            webclientvariantparams.ToXMLFile(bstrFileName);
            // Runs only if the COM call returns; if that call throws, Execute is skipped.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return webclientvariantparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return webclientvariantparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            webclientvariantparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            webclientvariantparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Clearing through the private setter also nulls the field every other member reads.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return webclientvariantparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A null passes the cast, but an object of another type throws InvalidCastException.
            webclientvariantparams = (SAPbobsCOM.WebClientVariantParams)newObject;
        }
    }
}
