/*
 * Exposes warehouse accounts, the warehouse name and the drop-ship flag by forwarding each
 * property get and set straight to the underlying warehouses object, so reads and writes go there.
 * Only DropShip translates its value, converting between the wrapper's yes/no enum and the
 * SAPbobsCOM one in each direction.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class WarehousesSap : BaseCOMBridge, Warehouses
    {
        #region Properties
        public string IncreaseGLAccount
        {
            get { return warehouses.IncreaseGLAccount; }
            set { warehouses.IncreaseGLAccount = value; }
        }

        public string ExchangeRateDifferencesAccount
        {
            get { return warehouses.ExchangeRateDifferencesAccount; }
            set { warehouses.ExchangeRateDifferencesAccount = value; }
        }

        public string WIPMaterialAccount
        {
            get { return warehouses.WIPMaterialAccount; }
            set { warehouses.WIPMaterialAccount = value; }
        }

        public string WarehouseName
        {
            get { return warehouses.WarehouseName; }
            set { warehouses.WarehouseName = value; }
        }

        public BoYesNoEnum DropShip
        {
            // The getter converts the COM value to the wrapper's BoYesNoEnum, and the setter
            // converts back to SAPbobsCOM.BoYesNoEnum, because the two enum types are distinct and
            // are not assigned directly.
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(warehouses.DropShip); }
            set { warehouses.DropShip = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public string WIPMaterialVarianceAccount
        {
            get { return warehouses.WIPMaterialVarianceAccount; }
            set { warehouses.WIPMaterialVarianceAccount = value; }
        }
        #endregion Properties
    }
}
