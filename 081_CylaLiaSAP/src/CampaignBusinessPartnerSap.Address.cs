/*
 * Exposes six address fields of a campaign business partner as read-write string properties, in a
 * partial class derived from BaseCOMBridge that implements the CampaignBusinessPartner interface.
 * Every getter and setter here forwards directly to the same-named member of the shared
 * campaignbusinesspartner object, so this part keeps no state of its own and adds no checks or
 * conversion.
 */
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class CampaignBusinessPartnerSap : BaseCOMBridge, BaseLayer.DI.CampaignBusinessPartner
    {
        public string City
        {
            get{

					return campaignbusinesspartner.City;
                }
                set{

                	// There is no check here, so null or empty strings reach the wrapped object
                	// exactly as given.
                	campaignbusinesspartner.City =
					value;
                }
        }

        public string ZipCode
        {
            get
            {

                // Each read goes to the wrapped object, and nothing is cached, so a change made
                // through that object elsewhere shows up here.
                return campaignbusinesspartner.ZipCode;
            }
            set
            {

                campaignbusinesspartner.ZipCode =
                value;
            }
        }

        public string County
        {
            get
            {

                return campaignbusinesspartner.County;
            }
            set
            {

                campaignbusinesspartner.County =
                value;
            }
        }

        public string State
        {
            get
            {

                return campaignbusinesspartner.State;
            }
            set
            {

                campaignbusinesspartner.State =
                value;
            }
        }

        public string Country
        {
            get
            {

                return campaignbusinesspartner.Country;
            }
            set
            {

                campaignbusinesspartner.Country =
                value;
            }
        }

        public string Building
        {
            get
            {

                return campaignbusinesspartner.Building;
            }
            set
            {

                // Like the other setters, this writes through at once, and this part holds no copy
                // that would need syncing.
                campaignbusinesspartner.Building =
                value;
            }
        }
    }
}
