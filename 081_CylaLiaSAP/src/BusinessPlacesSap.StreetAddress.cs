/*
 * Exposes a business place's street-address fields as read/write string properties that pass
 * straight through to the wrapped businessplaces object. Each getter returns that object's current
 * value and each setter writes to it, with no validation, conversion or caching in this part of
 * the class.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    partial class BusinessPlacesSap : BaseCOMBridge, BusinessPlaces, BaseLayer.IBaseSap
    {
        /// <summary>
        /// No local copy is kept, so a read after a write returns whatever the underlying object
        /// stored, not necessarily the exact value passed in.
        /// </summary>
        public System.String StreetNo
        {
            get
            {
                return businessplaces.StreetNo;
            }
            set
            {
                businessplaces.StreetNo = value;
            }
        }
        public System.String Building
        {
            get
            {
                return businessplaces.Building;
            }
            set
            {
                businessplaces.Building = value;
            }
        }
        /// <summary>
        /// The postal code stays a string and is forwarded unchecked, so leading zeros and
        /// formatting reach the underlying object unchanged.
        /// </summary>
        public System.String ZipCode
        {
            get
            {
                return businessplaces.ZipCode;
            }
            set
            {
                businessplaces.ZipCode = value;
            }
        }
        public System.String Block
        {
            get
            {
                return businessplaces.Block;
            }
            set
            {
                businessplaces.Block = value;
            }
        }
        public System.String City
        {
            get
            {
                return businessplaces.City;
            }
            set
            {
                businessplaces.City = value;
            }
        }
        /// <summary>
        /// Like the other address members, State is forwarded as given, including null or empty
        /// strings, and any rejection can only come from the underlying object.
        /// </summary>
        public System.String State
        {
            get
            {
                return businessplaces.State;
            }
            set
            {
                businessplaces.State = value;
            }
        }
    }
}
