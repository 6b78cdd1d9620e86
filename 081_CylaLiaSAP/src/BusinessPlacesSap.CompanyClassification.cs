/*
 * Exposes six properties of a business place, each of whose getter and setter passes the value
 * straight through to the same-named member of the businessplaces field. Nothing is stored,
 * checked or converted in this class, so every read and write acts on that member at the moment of
 * access.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    partial class BusinessPlacesSap : BaseCOMBridge, BusinessPlaces
    {
        /// <summary>
        /// The string is passed through as given, with no trimming or validation.
        /// </summary>
        public string AdditionalIdNumber
        {
            get
            {
                return businessplaces.AdditionalIdNumber;

            }
            set
            {
                businessplaces.AdditionalIdNumber = value;
            }
        }

        /// <summary>
        /// Integer codes are not range-checked here; setting 3 passes 3 to businessplaces
        /// unchanged, and a later get returns whatever that member reports.
        /// </summary>
        public int NatureOfCompanyCode
        {
            get
            {
                return businessplaces.NatureOfCompanyCode;
            }
            set
            {
                businessplaces.NatureOfCompanyCode = value;
            }
        }


        public int EconomicActivityTypeCode
        {
            get
            {
                return businessplaces.EconomicActivityTypeCode;
            }
            set
            {
                businessplaces.EconomicActivityTypeCode = value;
            }
        }

        public string CreditContributionOriginCode
        {
            get
            {
                return businessplaces.CreditContributionOriginCode;
            }
            set
            {
                businessplaces.CreditContributionOriginCode = value;
            }
        }


        /// <summary>
        /// This code is a string, unlike the integer codes around it.
        /// </summary>
        public string IPIPeriodCode
        {
            get
            {
                return businessplaces.IPIPeriodCode;
            }
            set
            {
                businessplaces.IPIPeriodCode = value;
            }
        }
        public int CooperativeAssociationTypeCode
        {
            get
            {
                return businessplaces.CooperativeAssociationTypeCode;
            }
            set
            {
                businessplaces.CooperativeAssociationTypeCode = value;
            }
        }

    }
}
