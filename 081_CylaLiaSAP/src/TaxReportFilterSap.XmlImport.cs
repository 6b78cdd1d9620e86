/*
 * Forwards XML schema retrieval and XML imports to the wrapped tax report filter object, and lets
 * the base bridge read, replace and release that object. Each import is followed by an Execute
 * call naming the imported method.
 */
using CylaLia.SAP.BaseCom;
using System;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    internal partial class TaxReportFilterSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxReportFilter, IBaseSap
    {
        public string GetXMLSchema()
        {
            return taxreportfilter.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            taxreportfilter.FromXMLFile(bstrFileName);
            // Execute runs only after the import returns, so an import that throws skips it.
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            taxreportfilter.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Nulling the reference after release keeps this wrapper from holding the released
            // object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return taxreportfilter;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Casting through dynamic moves type checks on newObject from compile time to run
            // time.
            taxreportfilter = (dynamic)newObject;
        }
    }
}
