/*
 * Exposes an item's warehouse-stock and purchase-dimension properties by forwarding each one
 * straight to the underlying items object. WhsInfo is wrapped lazily, and its wrapper is
 * registered in disposables together with a way to re-read the source COM value.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class ItemsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, Items
    {
        public ItemWarehouseInfo WhsInfo
        {
            get
            {
                // The wrapper is built only on the first read and then cached, so later reads
                // return the same instance.
                if (whsinfo == null)
                {
                    whsinfo = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ItemWarehouseInfo>(items.WhsInfo, this);
                    // The delegate reads items.WhsInfo again when it is invoked rather than
                    // capturing the current value.
                    this.disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = whsinfo, GetOriginSAPValueMethod = delegate { return items.WhsInfo; }, NameProperty = "WhsInfo" });
                }

                return whsinfo;
            }
        }

        public double MaxInventory
        {
            get
            {
                return items.MaxInventory;
            }
            set
            {
                items.MaxInventory = value;
            }
        }

        public BoYesNoEnum ManageStockByWarehouse
        {
            get
            {
                // ConvertEnum maps between the SAPbobsCOM and local BoYesNoEnum in each direction.
                return items.ManageStockByWarehouse.ConvertEnum<BoYesNoEnum>();
            }
            set
            {
                items.ManageStockByWarehouse = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }

        public int PurchaseHeightUnit1
        {
            get
            {
                // Unit codes pass through as raw ints, with no conversion.
                return items.PurchaseHeightUnit1;
            }
            set
            {
                items.PurchaseHeightUnit1 = value;
            }
        }

        public double PurchaseUnitHeight1
        {
            get
            {
                return items.PurchaseUnitHeight1;
            }
            set
            {
                items.PurchaseUnitHeight1 = value;
            }
        }

        public int PurchaseLengthUnit1
        {
            get
            {
                return items.PurchaseLengthUnit1;
            }
            set
            {
                items.PurchaseLengthUnit1 = value;
            }
        }
    }
}
