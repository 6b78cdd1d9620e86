/*
 * Exposes the city, county and country of a business partner's main address and mailing address as
 * read-write strings; each getter and setter forwards directly to the matching member of
 * businesspartners, so this code stores no value of its own.
 */
#region using

using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;
using model = CylaLia.BaseLayer.DI.BusinessPartners;

#endregion

namespace CylaLia.SAP
{
    internal partial class BusinessPartnersSap : BaseCOMBridge, model
    {
        /// <summary>
        /// City, County and Country describe the main address; values pass through unchanged, with
        /// no null or empty check.
        /// </summary>
        public string City
        {
            get => businesspartners.City;
            set => businesspartners.City = value;
        }

        public string County
        {
            get => businesspartners.County;
            set => businesspartners.County = value;
        }

        public string Country
        {
            get => businesspartners.Country;
            set => businesspartners.Country = value;
        }

        /// <summary>
        /// The Mail-prefixed trio mirrors the three above for the mailing address and forwards to
        /// the matching Mail members, so each address is set on its own.
        /// </summary>
        public string MailCity
        {
            get => businesspartners.MailCity;
            set => businesspartners.MailCity = value;
        }

        public string MailCounty
        {
            get => businesspartners.MailCounty;
            set => businesspartners.MailCounty = value;
        }

        public string MailCountry
        {
            get => businesspartners.MailCountry;
            set => businesspartners.MailCountry = value;
        }
    }
}
