/*
 * Exposes six business-place properties by passing each get and set straight through to the
 * businessplaces object, with no conversion, validation or caching. Because nothing is stored in
 * this class, every read returns that object's current value and every write reaches it
 * immediately.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    internal partial class BusinessPlacesSap : BaseCOMBridge, BusinessPlaces
    {
        /// <summary>
        /// Each setter here forwards value exactly as given, null or empty strings included, so
        /// this class adds no checks of its own.
        /// </summary>
        public string County
        {
            get
            {
                return businessplaces.County;
            }
            set
            {
                businessplaces.County = value;
            }
        }

        public string Country
        {
            get
            {
                return businessplaces.Country;
            }
            set
            {
                businessplaces.Country = value;
            }
        }

        public string AliasName
        {
            get
            {
                return businessplaces.AliasName;
            }
            set
            {
                businessplaces.AliasName = value;
            }
        }

        public string CommercialRegister
        {
            get
            {
                return businessplaces.CommercialRegister;
            }
            set
            {
                businessplaces.CommercialRegister = value;
            }
        }

        /// <summary>
        /// DateTime is a value type, so this property can never be null; whatever the
        /// businessplaces object returns is handed back unchanged.
        /// </summary>
        public DateTime DateOfIncorporation
        {
            get
            {
                return businessplaces.DateOfIncorporation;
            }
            set
            {
                businessplaces.DateOfIncorporation = value;
            }
        }

        public string SPEDProfile
        {
            get
            {
                return businessplaces.SPEDProfile;
            }
            set
            {
                businessplaces.SPEDProfile = value;
            }
        }
    }
}
