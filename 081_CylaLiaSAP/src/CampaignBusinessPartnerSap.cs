/*
 * Exposes an SAP Business One campaign business partner through the CampaignBusinessPartner
 * interface by wrapping the COM object given to the constructor. Every property except Token reads
 * or writes the wrapped object directly, so nothing is cached and each read reflects that object's
 * current state. BPCode and BPName can be set, while the campaign numbers and the group, industry
 * and status names are read-only here.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CampaignBusinessPartner))]
    partial class CampaignBusinessPartnerSap : BaseCOMBridge, CampaignBusinessPartner
    {
        /// <summary>
        /// Set by the constructor, and all the SAP-backed properties below delegate to it. The
        /// private setter of OriginalSapObject is the only other way to replace it.
        /// </summary>
        private SAPbobsCOM.CampaignBusinessPartner campaignbusinesspartner;
        public SAPbobsCOM.CampaignBusinessPartner OriginalSapObject
        {
            get { return this.campaignbusinesspartner; }
            private set { this.campaignbusinesspartner = value; }
        }

        public CampaignBusinessPartnerSap(SAPbobsCOM.CampaignBusinessPartner __campaignbusinesspartner)
        {
            this.campaignbusinesspartner = __campaignbusinesspartner;
        }

        /// <summary>
        /// Kept only in this wrapper, so setting Token changes nothing on the SAP object.
        /// </summary>
        private string tokenValue;
        private CylaLia.BaseLayer.DI.Fields userfields;

        public string Token
        {
            get
            {
                return tokenValue;
            }

            set
            {
                tokenValue = value;
            }
        }


        public int CampaignNumber
        {
            get { return this.campaignbusinesspartner.CampaignNumber; }
        }

        public int CampaignLineNumber
        {
            get { return this.campaignbusinesspartner.CampaignLineNumber; }
        }

        public string BPCode
        {
            get
            {
                return this.campaignbusinesspartner.BPCode;
            }

            set
            {
                this.campaignbusinesspartner.BPCode = value;
            }
        }

        public string BPName
        {
            get
            {
                return this.campaignbusinesspartner.BPName;
            }

            set
            {
                this.campaignbusinesspartner.BPName = value;
            }
        }

        public string BPGroupName
        {
            get { return this.campaignbusinesspartner.BPGroupName; }
        }

        public string BPIndustryName
        {
            get { return this.campaignbusinesspartner.BPIndustryName; }
        }

        public string BPStatus
        {
            get { return this.campaignbusinesspartner.BPStatus; }
        }
    }
}
