/*
 * Exposes warehouse account, address and nettable settings by reading and writing straight through
 * to the wrapped warehouses object, keeping no state of its own. Nettable passes through
 * Wrapper.Wrapper.ConvertEnum both ways, translating between the local BoYesNoEnum and
 * SAPbobsCOM.BoYesNoEnum.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class WarehousesSap : BaseCOMBridge, Warehouses
    {


        public string TransfersAcc
        {
            get => warehouses.TransfersAcc;
            set => warehouses.TransfersAcc = value;
        }

        /// <summary>
        /// Getter only, so the key can be read through this class but not assigned.
        /// </summary>
        public int InternalKey => warehouses.InternalKey;


        public string ForeignRevenuesAcc
        {
            get => warehouses.ForeignRevenuesAcc;
            set => warehouses.ForeignRevenuesAcc = value;
        }

        public string BuildingFloorRoom
        {
            get => warehouses.BuildingFloorRoom;
            set => warehouses.BuildingFloorRoom = value;
        }
        public string County
        {
            get => warehouses.County;
            set => warehouses.County = value;
        }
        public BoYesNoEnum Nettable
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(warehouses.Nettable);
            // The local value is converted to the SAPbobsCOM enum before assignment, because the
            // wrapped property takes that type.
            set => warehouses.Nettable = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public string IncreasingAcc { get => warehouses.IncreasingAcc; set => warehouses.IncreasingAcc = value; }
    }
}
