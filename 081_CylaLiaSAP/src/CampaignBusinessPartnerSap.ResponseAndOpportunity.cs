/*
 * Exposes contact, response, sales opportunity and address values of a campaign business partner
 * by passing each read and write straight through to the wrapped campaignbusinesspartner object,
 * so this class holds no copy of its own. Only Response is changed on the way, converted between
 * the CylaLia.BaseLayer.DI and SAPbobsCOM yes/no enum types in both directions.
 */
using SAPbobsCOM;
using System.Runtime.CompilerServices;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class CampaignBusinessPartnerSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.CampaignBusinessPartner
    {
        public string ContactFax
        {
            get
            {
                return campaignbusinesspartner.ContactFax;
            }
            set
            {
                campaignbusinesspartner.ContactFax = value;
            }
        }
        public string ContactAddress
        {
            get
            {
                return campaignbusinesspartner.ContactAddress;
            }
            set
            {
                campaignbusinesspartner.ContactAddress = value;
            }
        }
        /// <summary>
        /// The getter and setter call the same Wrapper.ConvertEnum helper with opposite target
        /// types, so a change to either yes/no enum affects both reading and writing.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum Response
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(campaignbusinesspartner.Response);
            }
            set
            {
                campaignbusinesspartner.Response = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        /// <summary>
        /// The number is passed through as a plain int with no range check here, so any value the
        /// caller sets reaches the wrapped object unchanged.
        /// </summary>
        public int RelatedSalesOpportunity
        {
            get
            {
                return campaignbusinesspartner.RelatedSalesOpportunity;
            }
            set
            {
                campaignbusinesspartner.RelatedSalesOpportunity = value;
            }
        }
        public string Street
        {
            get
            {
                return campaignbusinesspartner.Street;
            }
            set
            {
                campaignbusinesspartner.Street = value;
            }
        }
        public string Block
        {
            get
            {
                return campaignbusinesspartner.Block;
            }
            set
            {
                campaignbusinesspartner.Block = value;
            }
        }
    }
}
