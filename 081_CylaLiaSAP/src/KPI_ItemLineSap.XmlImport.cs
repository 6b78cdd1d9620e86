/*
 * Forwards XML schema and import calls to the wrapped kpi_itemline object and exposes that object
 * through the base class's get and set hooks; each import then calls Execute with
 * OriginalSapObject and the import method's name.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    internal partial class KPI_ItemLineSap : BaseCOMBridge, KPI_ItemLine
    {
        public string GetXMLSchema()
        {
            return kpi_itemline.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            kpi_itemline.FromXMLFile(bstrFileName);
            // Execute runs only after the import returns, so an import that throws never reaches
            // it.
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            kpi_itemline.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return kpi_itemline;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast binds later member calls on kpi_itemline at run time.
            kpi_itemline = (dynamic)newObject;
        }
    }
}
