/*
 * Exposes a contact's code, title, position, email, telephone and mobile number on the partner
 * wrapper by forwarding each get and set straight to the same-named property of the held
 * campaignbusinesspartner object, with no checks, conversion or local copy.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;


namespace CylaLia.SAP
{
    internal partial class CampaignBusinessPartnerSap : BaseCOMBridge, CampaignBusinessPartner
    {
        /// <summary>
        /// Each value, null included, passes through unchanged, so a read returns whatever that
        /// object currently holds.
        /// </summary>
        public string ContactCode { get { return campaignbusinesspartner.ContactCode; } set { campaignbusinesspartner.ContactCode = value; } }
        public string ContactTitle { get { return campaignbusinesspartner.ContactTitle; } set { campaignbusinesspartner.ContactTitle = value; } }
        public string ContactPosition { get { return campaignbusinesspartner.ContactPosition; } set { campaignbusinesspartner.ContactPosition = value; } }
        public string ContactEmail { get { return campaignbusinesspartner.ContactEmail; } set { campaignbusinesspartner.ContactEmail = value; } }
        public string ContactTelephone { get { return campaignbusinesspartner.ContactTelephone; } set { campaignbusinesspartner.ContactTelephone = value; } }
        public string ContactMobile { get { return campaignbusinesspartner.ContactMobile; } set { campaignbusinesspartner.ContactMobile = value; } }
    }
}
