/*
 * Forwards XML export, schema and import calls for a landed-cost item line to the wrapped
 * landedcost_itemline object, and releases the underlying COM object on disposal. Each import
 * loads the data first, then passes OriginalSapObject to Execute with the method's name.
 */
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    partial class LandedCost_ItemLineSap : BaseCOMBridge, CylaLia.BaseLayer.DI.LandedCost_ItemLine
    {
        public string ToXMLString()
        {
            return landedcost_itemline.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return landedcost_itemline.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            landedcost_itemline.FromXMLFile(bstrFileName);
            // Runs only after the load returns, so a load that throws skips it.
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            landedcost_itemline.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
            return;
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field keeps the wrapper from holding the released COM object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return landedcost_itemline;
        }
    }
}
