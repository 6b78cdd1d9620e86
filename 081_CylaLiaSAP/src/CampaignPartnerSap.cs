/*
 * Exposes a SAPbobsCOM.CampaignPartner COM object through the CampaignPartner interface by
 * forwarding each property and XML method to one held instance. That instance comes from the
 * constructor and can be read or replaced through GetOriginalSapObject and SetOriginalSapObject.
 * DisposeImp releases it and clears the reference. UserFields is wrapped on first read and
 * recorded in the disposables list with a delegate that re-reads the COM property.
 */
using CylaLia.BaseLayer;
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType=typeof(SAPbobsCOM.CampaignPartner))]
    class CampaignPartnerSap:BaseCOMBridge, CampaignPartner,IDisposable,IBaseSap
    {

        /// <summary>
        /// Every member reads or writes this one COM instance, including the OriginalSapObject
        /// accessors, so replacing it redirects all later calls.
        /// </summary>
        SAPbobsCOM.CampaignPartner campaignpartner;
        public SAPbobsCOM.CampaignPartner OriginalSapObject
        {
            get { return campaignpartner; }
            private set { campaignpartner = value; }
        }
        public CampaignPartnerSap(SAPbobsCOM.CampaignPartner __campaignpartner){ campaignpartner = __campaignpartner;  }

        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        /// <summary>
        /// Read-only, like CampaignLineNumber below: no setter exists, so the value can only come
        /// from the COM object.
        /// </summary>
        public int CampaignNumber
        {
            get { return campaignpartner.CampaignNumber; }
        }
        public int CampaignLineNumber
        {
            get { return campaignpartner.CampaignLineNumber; }
        }
        public int PartnerID
        {
            get { return campaignpartner.PartnerID; }
            set { campaignpartner.PartnerID = value; }
        }
        public int RelationshipCode
        {
            get { return campaignpartner.RelationshipCode; }
            set { campaignpartner.RelationshipCode = value; }
        }
        public string RelatedBP
        {
            get { return campaignpartner.RelatedBP; }
            set { campaignpartner.RelatedBP = value; }
        }
        public string Details
        {
            get { return campaignpartner.Details; }
            set { campaignpartner.Details = value; }
        }
        public CylaLia.BaseLayer.DI.Fields UserFields
        {
            get
            {
                // The wrapper is built only on the first read and cached, so the descriptor is
                // added to disposables once per wrapper instance.
                if (userfields == null)
                {

                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(campaignpartner.UserFields, this);
                    // The delegate reads campaignpartner when it is invoked, not when it is
                    // registered, so it sees any object installed later by SetOriginalSapObject.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () =>{ return campaignpartner.UserFields; },
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }
        Fields userfields;
        public void ToXMLFile(string bstrFileName)
        {
            campaignpartner.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so a COM exception skips it.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            string retValue;
            retValue = campaignpartner.ToXMLString();
            return retValue;
        }
        public string GetXMLSchema()
        {
            string retValue;
            retValue = campaignpartner.GetXMLSchema();
            return retValue;
        }
        public void FromXMLFile(string bstrFileName)
        {
            campaignpartner.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            campaignpartner.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After this, any member that touches campaignpartner dereferences null.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            object retValue;
            retValue = campaignpartner;
            return retValue;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is resolved at runtime: an object of another type throws a binder
            // exception when assigned, while null is accepted.
            campaignpartner = (dynamic)newObject;
        }
    }
}
