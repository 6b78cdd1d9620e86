/*
 * Exposes a campaign business partner's street number, activity-creation, assignment and response
 * settings by forwarding each get and set to the SAPbobsCOM object held in
 * campaignbusinesspartner. String and int values pass through unchanged. The two enum properties
 * go through Wrapper.ConvertEnum in both directions, so callers never see SAPbobsCOM enum types.
 * Nothing is cached here, so each read reflects the underlying object at that moment.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class CampaignBusinessPartnerSap : BaseCOMBridge, CampaignBusinessPartner, System.IDisposable, IBaseSap
    {
        #region CampaignBusinessPartner Members

        public string StreetNo
        {
            get
            {
                return campaignbusinesspartner.StreetNo;
            }
            set
            {
                campaignbusinesspartner.StreetNo = value;
            }
        }

        public BoYesNoEnum CreateActivity
        {
            get
            {
                // Reads convert to the layer's own BoYesNoEnum and writes convert to
                // SAPbobsCOM.BoYesNoEnum, so the getter and setter must name opposite enum types.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(campaignbusinesspartner.CreateActivity);
            }
            set
            {
                campaignbusinesspartner.CreateActivity = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public CampaignAssignToEnum AssignTo
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CampaignAssignToEnum>(campaignbusinesspartner.AssignTo);
            }
            set
            {
                // The setter must target the SAPbobsCOM enum, because the COM property will not
                // accept the layer's enum type.
                campaignbusinesspartner.AssignTo = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CampaignAssignToEnum>(value);
            }
        }

        /// <summary>
        /// The value is passed through as a plain int, with no conversion or range check.
        /// </summary>
        public int AssignName
        {
            get
            {
                return campaignbusinesspartner.AssignName;
            }
            set
            {
                campaignbusinesspartner.AssignName = value;
            }
        }

        public string ResponseType
        {
            get
            {
                return campaignbusinesspartner.ResponseType;
            }
            set
            {
                campaignbusinesspartner.ResponseType = value;
            }
        }

        #endregion
    }
}
