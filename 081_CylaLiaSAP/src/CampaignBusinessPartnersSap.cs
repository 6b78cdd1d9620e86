/*
 * Wraps a COM collection of campaign business partners behind the CylaLia interface and forwards
 * each call to the held COM object. Item and Add wrap the returned element with
 * Wrapper.GetWrapper, register a descriptor in disposables, and then call Execute with the
 * member's name. ToXMLFile and Remove also call Execute after forwarding. DisposeImp releases the
 * COM object and nulls the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CampaignBusinessPartners))]
    internal class CampaignBusinessPartnersSap : BaseCOMBridge, CampaignBusinessPartners
    {
        private SAPbobsCOM.CampaignBusinessPartners campaignbusinesspartners;
        public SAPbobsCOM.CampaignBusinessPartners OriginalSapObject { get => campaignbusinesspartners; private set => campaignbusinesspartners = value; }

        public CampaignBusinessPartnersSap(SAPbobsCOM.CampaignBusinessPartners __campaignbusinesspartners)
        {
            campaignbusinesspartners = __campaignbusinesspartners;
        }

        private string token;
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }
        /// <summary>
        /// Read live from the COM collection on every access, so it reflects Add and Remove calls
        /// made through this wrapper.
        /// </summary>
        public int Count => campaignbusinesspartners.Count;

        public CampaignBusinessPartner Item(object vtIndex)
        {
            var p = vtIndex;
            var l = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CampaignBusinessPartner>(campaignbusinesspartners.Item(p), this);
            // The lambda captures p, so the descriptor can read the element at the same index from
            // the COM collection again when it needs it.
            disposables.Add(new DisposeDecriptor() { BaseObject = l, GetOriginSAPValueMethod = () => campaignbusinesspartners.Item(p), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return l;
        }
        public CampaignBusinessPartner Add()
        {
            var l = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CampaignBusinessPartner>(campaignbusinesspartners.Add(), this);
            // As in Item, the element is wrapped and registered before Execute runs.
            disposables.Add(new DisposeDecriptor() { BaseObject = l, GetOriginSAPValueMethod = () => campaignbusinesspartners.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return l;
        }
        public void ToXMLFile(string bstrFileName)
        {
            campaignbusinesspartners.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Unlike the other forwarding members, ToXMLString and GetXMLSchema return the COM result
        /// without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            var l = campaignbusinesspartners.ToXMLString();
            return l;
        }
        public string GetXMLSchema()
        {
            var l = campaignbusinesspartners.GetXMLSchema();
            return l;
        }
        public void Remove(object vtIndex)
        {
            campaignbusinesspartners.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }
        public override void DisposeImp()
        {
            // Once the reference is null, any later member that uses campaignbusinesspartners
            // throws a NullReferenceException.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            var l = campaignbusinesspartners;
            return l;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not a CampaignBusinessPartners.
            campaignbusinesspartners = (SAPbobsCOM.CampaignBusinessPartners)newObject;
        }

        /// <summary>
        /// Enumeration always throws, so callers must loop with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
