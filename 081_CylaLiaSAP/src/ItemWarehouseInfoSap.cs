/*
 * Wraps a SAPbobsCOM ItemWarehouseInfo COM object behind the ItemWarehouseInfo interface. The
 * constructor stores the object, and each stock and price member reads or writes straight through
 * to it, so this wrapper caches none of those values.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ItemWarehouseInfo))]
    partial class ItemWarehouseInfoSap : BaseCOMBridge, ItemWarehouseInfo, IBaseSap
    {
        private SAPbobsCOM.ItemWarehouseInfo itemwarehouseinfo;

        /// <summary>
        /// The setter is private, so only the constructor assigns the wrapped object.
        /// </summary>
        public SAPbobsCOM.ItemWarehouseInfo OriginalSapObject
        {
            get => itemwarehouseinfo;
            private set => itemwarehouseinfo = value;
        }

        public ItemWarehouseInfoSap(SAPbobsCOM.ItemWarehouseInfo __itemwarehouseinfo)
        {
            OriginalSapObject = __itemwarehouseinfo;
        }

        string tokenValue;

        /// <summary>
        /// Token lives only in this wrapper and is never passed to the SAP object.
        /// </summary>
        public string Token { get => tokenValue; set => tokenValue = value; }

        /// <summary>
        /// Count is read-only and comes from the wrapped object on each read.
        /// </summary>
        public int Count => itemwarehouseinfo.Count;

        public double MaximalStock { get => itemwarehouseinfo.MaximalStock; set => itemwarehouseinfo.MaximalStock = value; }
        public double MinimalOrder { get => itemwarehouseinfo.MinimalOrder; set => itemwarehouseinfo.MinimalOrder = value; }
        public double StandardAveragePrice { get => itemwarehouseinfo.StandardAveragePrice; set => itemwarehouseinfo.StandardAveragePrice = value; }

        UserFields userfields;
        ItemCycleCount itemcyclecount;
    }
}
