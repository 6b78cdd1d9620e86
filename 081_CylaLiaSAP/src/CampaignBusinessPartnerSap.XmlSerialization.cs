/*
 * Forwards XML export and import calls to the wrapped campaignbusinesspartner object. Writing to a
 * file and each import then pass OriginalSapObject and the method's name to Execute, while the
 * string and schema getters return the wrapped result directly. DisposeImp releases the underlying
 * COM object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    partial class CampaignBusinessPartnerSap : BaseCOMBridge, CampaignBusinessPartner
    {
        public void ToXMLFile(string bstrFileName)
        {
            campaignbusinesspartner.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            var retObj = campaignbusinesspartner.ToXMLString();
            return retObj;
        }

        public string GetXMLSchema()
        {
            var retObj = campaignbusinesspartner.GetXMLSchema();
            return retObj;
        }

        public void FromXMLFile(string bstrFileName)
        {
            campaignbusinesspartner.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            campaignbusinesspartner.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Cleared after release so this wrapper no longer holds the released COM reference.
            OriginalSapObject = null;
        }
    }
}
