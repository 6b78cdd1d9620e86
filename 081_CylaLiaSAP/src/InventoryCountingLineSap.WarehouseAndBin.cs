/*
 * Exposes an inventory counting line's warehouse, bin, freeze, counted and unit-of-measure values
 * by forwarding each get and set to the wrapped inventorycountingline object. Yes/no flags are
 * converted both ways between this layer's BoYesNoEnum and SAPbobsCOM.BoYesNoEnum through
 * Wrapper.Wrapper.ConvertEnum, so callers never handle the SAPbobsCOM type. The other values pass
 * through unchanged.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class InventoryCountingLineSap : BaseCOMBridge, InventoryCountingLine
    {
        public BoYesNoEnum Freeze
        {
            get
            { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(inventorycountingline.Freeze); }
            set
            {

            // The value is converted back because the wrapped object's Freeze takes the SAPbobsCOM
            // enum, not this layer's.
            inventorycountingline.Freeze = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public string WarehouseCode
        {
            get
            { return inventorycountingline.WarehouseCode; }
            set
            { inventorycountingline.WarehouseCode = value; }
        }

        public int BinEntry
        {
            get
            { return inventorycountingline.BinEntry; }
            set
            { inventorycountingline.BinEntry = value; }
        }

        /// <summary>
        /// There is no setter, so this quantity can be read but not assigned through this wrapper.
        /// </summary>
        public double InWarehouseQuantity
        {
            get
            { return inventorycountingline.InWarehouseQuantity; }
        }

        public BoYesNoEnum Counted
        {
            get
            { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(inventorycountingline.Counted); }
            set
            { inventorycountingline.Counted = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public string UoMCode
        {
            get
            { return inventorycountingline.UoMCode; }
            set
            { inventorycountingline.UoMCode = value; }
        }
    }
}
