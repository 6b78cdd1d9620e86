/*
 * Exposes six account-code properties of an item group by forwarding each get and set straight to
 * the same-named member of the wrapped itemgroups object. Nothing is converted, checked or cached
 * here, so every read shows that object's current value.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using AbfSap = SAPbobsCOM;
using DiSAPs = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    internal partial class ItemGroupsSap : BaseCOMBridge, DiSAPs.ItemGroups
    {
        public string NegativeInventoryAdjustmentAccount
        {
            set { itemgroups.NegativeInventoryAdjustmentAccount = value; }
            get { return itemgroups.NegativeInventoryAdjustmentAccount; }
        }

        /// <summary>
        /// The incoming and outgoing Cenvat accounts are separate members, so setting one leaves
        /// the other unchanged.
        /// </summary>
        public string WHIncomingCenvatAccount
        {
            set { itemgroups.WHIncomingCenvatAccount = value; }
            get { return itemgroups.WHIncomingCenvatAccount; }
        }

        public string WHOutgoingCenvatAccount
        {
            set { itemgroups.WHOutgoingCenvatAccount = value; }
            get { return itemgroups.WHOutgoingCenvatAccount; }
        }

        public string StockInTransitAccount
        {
            set { itemgroups.StockInTransitAccount = value; }
            get { return itemgroups.StockInTransitAccount; }
        }

        /// <summary>
        /// Null or empty strings are passed on as given, with no check in this property.
        /// </summary>
        public string WipOffsetProfitAndLossAccount
        {
            set { itemgroups.WipOffsetProfitAndLossAccount = value; }
            get { return itemgroups.WipOffsetProfitAndLossAccount; }
        }

        public string InventoryOffsetProfitAndLossAccount
        {
            set { itemgroups.InventoryOffsetProfitAndLossAccount = value; }
            get { return itemgroups.InventoryOffsetProfitAndLossAccount; }
        }
    }
}
