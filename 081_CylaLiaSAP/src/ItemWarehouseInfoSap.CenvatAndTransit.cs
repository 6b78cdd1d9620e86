/*
 * Exposes six account-code strings by forwarding each property's get and set straight to the
 * same-named member of the wrapped itemwarehouseinfo object, with no conversion, validation or
 * local copy.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class ItemWarehouseInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ItemWarehouseInfo
    {
        /// <summary>
        /// The setter passes the value through unchanged, null included, so whatever the wrapped
        /// object does with it applies.
        /// </summary>
        public string StockInflationOffsetAccount {
            get { return itemwarehouseinfo.StockInflationOffsetAccount; }
            set { itemwarehouseinfo.StockInflationOffsetAccount = value; }
        }
        public string StockInflationAdjustAccount {
            get { return itemwarehouseinfo.StockInflationAdjustAccount; }
            set { itemwarehouseinfo.StockInflationAdjustAccount = value; }
        }
        public string VATInRevenueAccount {
            get { return itemwarehouseinfo.VATInRevenueAccount; }
            set { itemwarehouseinfo.VATInRevenueAccount = value; }
        }
        /// <summary>
        /// Incoming and outgoing map to separate members, and this wrapper never copies one into
        /// the other.
        /// </summary>
        public string WHIncomingCenvatAccount {
            get { return itemwarehouseinfo.WHIncomingCenvatAccount; }
            set { itemwarehouseinfo.WHIncomingCenvatAccount = value; }
        }
        public string WHOutgoingCenvatAccount {
            get { return itemwarehouseinfo.WHOutgoingCenvatAccount; }
            set { itemwarehouseinfo.WHOutgoingCenvatAccount = value; }
        }
        /// <summary>
        /// No value is cached here, so each read asks the wrapped object again and reflects changes
        /// made to it elsewhere.
        /// </summary>
        public string StockInTransitAccount {
            get { return itemwarehouseinfo.StockInTransitAccount; }
            set { itemwarehouseinfo.StockInTransitAccount = value; }
        }
    }
}
