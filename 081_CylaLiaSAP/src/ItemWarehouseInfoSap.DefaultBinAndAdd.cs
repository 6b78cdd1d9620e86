/*
 * Exposes a wrapped SAPbobsCOM item warehouse info object, held in the itemwarehouseinfo field,
 * through the library's ItemWarehouseInfo interface. Most properties read and write straight
 * through to that object. DefaultBinEnforced converts between the library's BoYesNoEnum and the
 * SAPbobsCOM one in both directions. Add forwards the call to the wrapped object, then hands it to
 * the inherited Execute.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    
    
    internal partial class ItemWarehouseInfoSap : BaseCOMBridge, ItemWarehouseInfo, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        public CylaLia.BaseLayer.DI.BoYesNoEnum DefaultBinEnforced
        {
            get
            {
                CylaLia.BaseLayer.DI.BoYesNoEnum convertedReturnObject;
                // The COM enum value is mapped to the library's own BoYesNoEnum through
                // Wrapper.ConvertEnum, so the getter returns no SAPbobsCOM type.
                convertedReturnObject = Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(itemwarehouseinfo.DefaultBinEnforced);
                return convertedReturnObject;
            }
            set
            {
                // This is the reverse mapping: the library value is converted to
                // SAPbobsCOM.BoYesNoEnum before it is stored.
                itemwarehouseinfo.DefaultBinEnforced = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public int DefaultBin
        {
            get
            {
                return itemwarehouseinfo.DefaultBin;
            }
            set
            {
                itemwarehouseinfo.DefaultBin = value;
            }
        }

        public string InventoryOffsetProfitAndLossAccount
        {
            get
            {
                return itemwarehouseinfo.InventoryOffsetProfitAndLossAccount;
            }
            set
            {
                itemwarehouseinfo.InventoryOffsetProfitAndLossAccount = value;
            }
        }

        /// <summary>
        /// There is only a getter, so the item code can be read through this wrapper but not set.
        /// </summary>
        public string ItemCode
        {
            get
            {
                return itemwarehouseinfo.ItemCode;
            }
        }

        public string PurchaseBalanceAccount
        {
            get
            {
                return itemwarehouseinfo.PurchaseBalanceAccount;
            }
            set
            {
                itemwarehouseinfo.PurchaseBalanceAccount = value;
            }
        }

        public string WipOffsetProfitAndLossAccount
        {
            get
            {
                return itemwarehouseinfo.WipOffsetProfitAndLossAccount;
            }
            set
            {
                itemwarehouseinfo.WipOffsetProfitAndLossAccount = value;
            }
        }

        public void Add()
        {
            // The wrapped object's Add runs first, and Execute is then called with
            // OriginalSapObject and the name "Add".
            itemwarehouseinfo.Add();
            Execute(OriginalSapObject, "Add");
        }
    }
}
