/*
 * Wraps an SAP Business One DI API item group COM object behind the BaseLayer ItemGroups
 * interface, forwarding every account and quantity property read and write directly to the wrapped
 * object. Only Token is held in the wrapper itself.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ItemGroups))]
    internal partial class ItemGroupsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ItemGroups
    {
        private SAPbobsCOM.ItemGroups itemgroups;
        private string tokenValue;
        private BaseLayer.DI.UserFields userfields;
        private BaseLayer.DI.DataBrowser browser;
        private BaseLayer.DI.ItemGroups_WarehouseInfo warehouseinfo;
        public SAPbobsCOM.ItemGroups OriginalSapObject { get { return itemgroups; } private set { itemgroups = value; } }

        /// <summary>
        /// The constructor stores the reference without checks, so passing null makes each
        /// forwarded property throw NullReferenceException on first access.
        /// </summary>
        public ItemGroupsSap(SAPbobsCOM.ItemGroups __itemgroups)
        {
            this.itemgroups = __itemgroups;
        }

        /// <summary>
        /// Token is kept only in this wrapper and is never written to the COM object.
        /// </summary>
        public string Token { get => tokenValue; set => tokenValue = value; }
        public string PriceDifferencesAccount { get => itemgroups.PriceDifferencesAccount; set => itemgroups.PriceDifferencesAccount = value; }
        public string StockInflationAdjustAccount { get => itemgroups.StockInflationAdjustAccount; set => itemgroups.StockInflationAdjustAccount = value; }
        public double MinimumOrderQuantity { get => itemgroups.MinimumOrderQuantity; set => itemgroups.MinimumOrderQuantity = value; }
    }
}
