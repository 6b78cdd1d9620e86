/*
 * Exposes a counting line's preferred vendor and five costing codes as read-write strings that
 * pass straight through to the wrapped inventorycountingline object, holding no state of their
 * own.
 */
using SapBusinessOne = CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class InventoryCountingLineSap : BaseCOMBridge,
        CylaLia.BaseLayer.DI.InventoryCountingLine
    {
        public string PreferredVendor { get { return inventorycountingline.PreferredVendor; } set { inventorycountingline.PreferredVendor = value; } }

        /// <summary>
        /// CostingCode through CostingCode5 share one pattern: no caching or validation, and each
        /// get or set reads or writes the wrapped line's property of the same name at the moment of
        /// the call.
        /// </summary>
        public string CostingCode { get { return inventorycountingline.CostingCode; } set { inventorycountingline.CostingCode = value; } }

        public string CostingCode2 { get { return inventorycountingline.CostingCode2; } set { inventorycountingline.CostingCode2 = value; } }

        public string CostingCode3 { get { return inventorycountingline.CostingCode3; } set { inventorycountingline.CostingCode3 = value; } }

        public string CostingCode4 { get { return inventorycountingline.CostingCode4; } set { inventorycountingline.CostingCode4 = value; } }

        public string CostingCode5 { get { return inventorycountingline.CostingCode5; } set { inventorycountingline.CostingCode5 = value; } }
    }
}
