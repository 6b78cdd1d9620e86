namespace CylaLia.SAP
{
    using CylaLia.SAP.BaseCom;
    using PostSharp.Patterns.Diagnostics;

    /// <summary>
    /// Represents the business partner information, such as code and name, about a campaign.
    /// </summary>
    internal partial class CampaignBusinessPartnerSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CampaignBusinessPartner
    {
        /// <summary>
        /// Gets or sets the business partner's last name in BP addresses or contact persons.
        /// </summary>
        public string LastName
        {
            // Reads straight through to the wrapped campaignbusinesspartner object on every call,
            // so the value always reflects that object's current state and nothing is cached here.
            get
            {
                return campaignbusinesspartner.LastName;
            }

            // The value is passed on unchanged; no trimming, length check or null handling happens
            // in this wrapper.
            set
            {
                campaignbusinesspartner.LastName = value;
            }
        }

        /// <summary>
        /// Gets or sets the ID of this BP address.
        /// </summary>
        public string AddressID
        {
            get
            {
                return campaignbusinesspartner.AddressID;
            }

            set
            {
                campaignbusinesspartner.AddressID = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the BP address.
        /// </summary>
        public string AddressType
        {
            // Kept as a string here, so callers must supply whatever text the wrapped object
            // accepts for the address type.
            get
            {
                return campaignbusinesspartner.AddressType;
            }

            set
            {
                campaignbusinesspartner.AddressType = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the business partner's second address.
        /// </summary>
        public string AddressName2
        {
            get
            {
                return campaignbusinesspartner.AddressName2;
            }

            // Name lines 2 and 3 are separate properties that are each forwarded on their own;
            // setting one never touches the other.
            set
            {
                campaignbusinesspartner.AddressName2 = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the business partner's third address.
        /// </summary>
        public string AddressName3
        {
            get
            {
                return campaignbusinesspartner.AddressName3;
            }

            set
            {
                campaignbusinesspartner.AddressName3 = value;
            }
        }

        /// <summary>
        /// Gets or sets the tax ID of a business partner's address.
        /// </summary>
        public string FederalTaxID
        {
            get
            {
                return campaignbusinesspartner.FederalTaxID;
            }

            // Written straight to the wrapped object with no format check in this wrapper.
            set
            {
                campaignbusinesspartner.FederalTaxID = value;
            }
        }
    }
}
