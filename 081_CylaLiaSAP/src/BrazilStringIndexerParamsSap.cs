/*
 * Wraps a SAPbobsCOM BrazilStringIndexerParams COM object behind the CylaLia interface of the same
 * name, forwarding property and XML calls to it. One field holds the COM object, and
 * OriginalSapObject, GetOriginalSapObject and SetOriginalSapObject all read or replace that field,
 * so swapping it redirects every forwarding member. Enum values cross between the two type systems
 * through Wrapper.ConvertEnum, and DisposeImp releases the COM reference and clears the field.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BrazilStringIndexerParams))]
    [Log("detailed")]
    internal class BrazilStringIndexerParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BrazilStringIndexerParams
    {
        private SAPbobsCOM.BrazilStringIndexerParams brazilstringindexerparams;
        /// <summary>
        /// Held only in this wrapper; nothing here passes it to the COM object.
        /// </summary>
        private string token;

        public BrazilStringIndexerParamsSap(SAPbobsCOM.BrazilStringIndexerParams __brazilstringindexerparams)
        {
            this.brazilstringindexerparams = __brazilstringindexerparams;
        }

        public string Token
        {
            get { return this.token; }
            set { this.token = value; }
        }

        public CylaLia.BaseLayer.DI.BrazilStringIndexerTypes IndexerType
        {
            // The COM enum is boxed and converted to the CylaLia type; the setter converts back to
            // the SAPbobsCOM type before assigning.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BrazilStringIndexerTypes>((object)this.brazilstringindexerparams.IndexerType); }
            set { this.brazilstringindexerparams.IndexerType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BrazilStringIndexerTypes>(value); }
        }

        public string Code
        {
            get { return this.brazilstringindexerparams.Code; }
            set { this.brazilstringindexerparams.Code = value; }
        }

        public string Description
        {
            // No setter, so callers can read this value but not change it through the wrapper.
            get { return this.brazilstringindexerparams.Description; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.brazilstringindexerparams.ToXMLFile(bstrFileName);
            // Runs after the COM call returns, passing the wrapped object and the method name to
            // the base class's Execute.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return this.brazilstringindexerparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.brazilstringindexerparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.brazilstringindexerparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.brazilstringindexerparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public SAPbobsCOM.BrazilStringIndexerParams OriginalSapObject
        {
            get { return this.brazilstringindexerparams; }
            private set { this.brazilstringindexerparams = value; }
        }

        public override void DisposeImp()
        {
            // Releases the COM reference before the field is cleared, so the release still has the
            // object to act on.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.brazilstringindexerparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion resolves at run time, so an argument not convertible to
            // SAPbobsCOM.BrazilStringIndexerParams throws here, not at compile time.
            this.brazilstringindexerparams = (dynamic)newObject;
        }
    }
}
