/*
 * Wraps a bank statement row object: XML loading is forwarded to it, the base accessors read and
 * replace it, and disposal releases it as a COM object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{

    internal partial class BankStatementRowSap : BaseCOMBridge, BankStatementRow
    {
        public void FromXMLString(string bstrXML)
        {
            bankstatementrow.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the reference after release leaves the wrapper holding no released object.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return bankstatementrow;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // Casting to dynamic defers member binding to runtime.
            bankstatementrow = (dynamic)newObject;
        }
    }
}
