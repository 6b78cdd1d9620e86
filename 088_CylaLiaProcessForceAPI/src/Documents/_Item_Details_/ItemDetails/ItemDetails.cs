/*
 * Holds an item's MRP planning settings as plain data. MRPParameters carries the item-level values
 * and a list of per-warehouse MRPInvItem entries. The minimum, maximum and required stock levels
 * appear both at item level and in each warehouse entry.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Enumerators;
namespace CylaLia.ProcessForce.API.Documents._Item_Details_.ItemDetails
{
    public class MRPParameters
    {
        public string U_PlanningMethod { get; set; }
        public string U_ProcurementMethod { get; set; }
        public string U_ComponentWH { get; set; }
        public int U_OrderInterval { get; set; }
        public double U_OrderMultiple { get; set; }
        public int U_LeadTime { get; set; }
        public int U_ToleranceDays { get; set; }
        /// <summary>
        /// The list starts empty rather than null, so callers can add warehouse entries straight
        /// away.
        /// </summary>
        public List<MRPInvItem> InventorySettings { get; set; } = new List<MRPInvItem>();
        public string U_ILeadTime { get; set; }
        public double U_MinOrderQty { get; set; }
        public double U_MaxOrderQty { get; set; }
        public string U_ILeadTimeScope { get; set; }
        public YesNoType U_ManagInvByWhs { get; set; }
        public double U_MinStock { get; set; }
        public double U_MaxStock { get; set; }
        public double U_ReqStock { get; set; }
    }
    /// <summary>
    /// Pairs a warehouse code with the same three stock levels that MRPParameters holds at item
    /// level.
    /// </summary>
    public class MRPInvItem
    {
        public string WhsCode { get; set; }
        public double U_MinStock { get; set; }
        public double U_MaxStock { get; set; }
        public double U_ReqStock { get; set; }
    }
}
