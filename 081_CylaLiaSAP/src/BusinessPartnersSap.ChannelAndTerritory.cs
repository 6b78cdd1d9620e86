/*
 * Forwards every get and set of these business-partner properties straight to the businesspartners
 * object held by the class, with no validation, conversion or caching here.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;

    internal partial class BusinessPartnersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BusinessPartners

    {
        /// <summary>
        /// Nothing is stored in this class, so a later get returns whatever businesspartners holds
        /// at that moment.
        /// </summary>
        public string ChannelBP
        {
            set { businesspartners.ChannelBP = value; }
            get { return businesspartners.ChannelBP; }
        }
        /// <summary>
        /// The int goes through unchanged, so no range or existence check is made before it reaches
        /// businesspartners.
        /// </summary>
        public int DefaultTechnician
        {
            set { businesspartners.DefaultTechnician = value; }
            get { return businesspartners.DefaultTechnician; }
        }
        public string BilltoDefault
        {
            set { businesspartners.BilltoDefault = value; }
            get { return businesspartners.BilltoDefault; }
        }
        public string CustomerBillofExchangDisc
        {
            set { businesspartners.CustomerBillofExchangDisc = value; }
            get { return businesspartners.CustomerBillofExchangDisc; }
        }
        public int Territory
        {
            set { businesspartners.Territory = value; }
            get { return businesspartners.Territory; }
        }
        public string ShipToBuildingFloorRoom
        {
            set { businesspartners.ShipToBuildingFloorRoom = value; }
            get { return businesspartners.ShipToBuildingFloorRoom; }
        }
    }
}
