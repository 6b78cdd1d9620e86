/*
 * Exposes a business place's registration, representative, industry and address text as read-write
 * string properties; each getter and setter passes straight through to the wrapped businessplaces
 * object, with no checks or conversion, so null or empty values reach it unchanged.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class BusinessPlacesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BusinessPlaces
    {
        /// <summary>
        /// The number's format is not validated here; any string given is stored as is.
        /// </summary>
        public string VATRegNum
        {
            get => businessplaces.VATRegNum;
            set => businessplaces.VATRegNum = value;
        }

        public string RepName
        {
            get => businessplaces.RepName;
            set => businessplaces.RepName = value;
        }

        public string Industry
        {
            get => businessplaces.Industry;
            set => businessplaces.Industry = value;
        }

        public string Business
        {
            get => businessplaces.Business;
            set => businessplaces.Business = value;
        }

        public string Address
        {
            get => businessplaces.Address;
            set => businessplaces.Address = value;
        }

        /// <summary>
        /// Kept apart from Address, so setting one leaves the other unchanged.
        /// </summary>
        public string Addressforeign
        {
            get => businessplaces.Addressforeign;
            set => businessplaces.Addressforeign = value;
        }
    }
}
