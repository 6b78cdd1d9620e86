/*
 * Exposes warehouse account, ship-to and excise settings by forwarding each get and set straight
 * to the shared `warehouses` object, so nothing is cached here and every read shows that object's
 * current value. Only the excise flag is translated, between this layer's yes/no enum and the
 * SAPbobsCOM one.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class WarehousesSap : BaseCOMBridge, Warehouses
    {
        public string NegativeInventoryAdjustmentAccount
        {
            get => warehouses.NegativeInventoryAdjustmentAccount;
            set => warehouses.NegativeInventoryAdjustmentAccount = value;
        }

        public string WHShipToName
        {
            get => warehouses.WHShipToName;
            set => warehouses.WHShipToName = value;
        }

        public BoYesNoEnum Excisable
        {
            // Both directions go through Wrapper.ConvertEnum, so a value written here is stored as
            // the SAPbobsCOM enum and read back as this layer's BoYesNoEnum.
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(warehouses.Excisable);
            set => warehouses.Excisable = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public string WHIncomingCenvatAccount
        {
            get => warehouses.WHIncomingCenvatAccount;
            set => warehouses.WHIncomingCenvatAccount = value;
        }

        public string WHOutgoingCenvatAccount
        {
            get => warehouses.WHOutgoingCenvatAccount;
            set => warehouses.WHOutgoingCenvatAccount = value;
        }

        public string StockInTransitAccount
        {
            get => warehouses.StockInTransitAccount;
            set => warehouses.StockInTransitAccount = value;
        }
    }
}
