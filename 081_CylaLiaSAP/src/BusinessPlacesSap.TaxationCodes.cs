/*
 * Exposes tax-classification codes and address fields of a business place by forwarding each
 * property's getter and setter to the member of the same name on the businessplaces field. Nothing
 * is checked, converted or cached in between, so a read returns whatever businessplaces holds at
 * that moment and a write is handed on unchanged.
 */
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
    partial class BusinessPlacesSap : BaseCom.BaseCOMBridge, BaseLayer.DI.BusinessPlaces
    {
        /// <summary>
        /// Integer codes are passed through as given, and no range is enforced here.
        /// </summary>
        public int ProfitTaxationCode
        {
            get
            {
                return businessplaces.ProfitTaxationCode;
            }

            set
            {
                businessplaces.ProfitTaxationCode = value;
            }
        }

        public int CompanyQualificationCode
        {
            get
            {
                return businessplaces.CompanyQualificationCode;
            }

            set
            {
                businessplaces.CompanyQualificationCode = value;
            }
        }

        public int DeclarerTypeCode
        {
            get
            {
                return businessplaces.DeclarerTypeCode;
            }

            set
            {
                businessplaces.DeclarerTypeCode = value;
            }
        }

        /// <summary>
        /// String values, including null or empty ones, reach businessplaces exactly as supplied.
        /// </summary>
        public string PreferredStateCode
        {
            get
            {
                return businessplaces.PreferredStateCode;
            }

            set
            {
                businessplaces.PreferredStateCode = value;
            }
        }

        public string AddressType
        {
            get
            {
                return businessplaces.AddressType;
            }

            set
            {
                businessplaces.AddressType = value;
            }
        }

        public string Street
        {
            get
            {
                return businessplaces.Street;
            }

            set
            {
                businessplaces.Street = value;
            }
        }
    }
}
