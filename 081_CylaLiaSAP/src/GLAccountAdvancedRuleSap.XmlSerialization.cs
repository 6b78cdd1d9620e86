/*
 * Forwards XML serialization calls to the wrapped glaccountadvancedrule object; the file write and
 * both loads then pass OriginalSapObject and the operation name to Execute, while the two
 * string-returning reads do not.
 */
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class GLAccountAdvancedRuleSap : BaseCOMBridge, CylaLia.BaseLayer.DI.GLAccountAdvancedRule
    {
        public void ToXMLFile(string bstrFileName)
        {
            glaccountadvancedrule.ToXMLFile(bstrFileName);
            // Reached only if the wrapped write returned without throwing.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return glaccountadvancedrule.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return glaccountadvancedrule.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            glaccountadvancedrule.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            glaccountadvancedrule.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field after release means later access sees null instead of the
            // released COM object.
            OriginalSapObject = null;
        }
    }
}
