/*
 * Passes two user-defined-field alias properties and the XML export and import calls through to
 * the wrapped taxcodedetermination object. The two file-based calls then also invoke Execute with
 * OriginalSapObject and their own method name; the string and schema calls return the wrapped
 * result directly.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class TaxCodeDeterminationSap : BaseCOMBridge, TaxCodeDetermination
    {
        public string UDFAlias4
        {
            get { return taxcodedetermination.UDFAlias4; }
            set { taxcodedetermination.UDFAlias4 = value; }
        }

        public string UDFAlias5
        {
            get { return taxcodedetermination.UDFAlias5; }
            set { taxcodedetermination.UDFAlias5 = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            taxcodedetermination.ToXMLFile(bstrFileName);
            // Execute runs only after the wrapped call returns, so an exception there skips it.
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            // Unlike the file variants, this calls no Execute.
            return taxcodedetermination.ToXMLString();

        }

        public string GetXMLSchema()
        {
            return taxcodedetermination.GetXMLSchema();

        }

        public void FromXMLFile(string bstrFileName)
        {
            taxcodedetermination.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));
        }
    }
}
