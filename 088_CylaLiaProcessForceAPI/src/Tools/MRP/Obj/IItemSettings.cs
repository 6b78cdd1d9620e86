/*
 * Extends IItem with the per-item settings MRP planning reads: lead times as TimeSpan values,
 * order and stock limits, units of measure, warehouse and BOM codes, and the item's ItemManager.
 * Most members are settable, so calculations can rewrite the settings in place. DfltWhsCode and
 * itemManager are get-only, so an implementer supplies them. Order quantity limits are double
 * while OnHand is decimal, so arithmetic that mixes them needs explicit conversion.
 */
using System;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;

namespace CylaLia.ProcessForce.API.Tools.MRP.Obj
{
    public interface IItemSettings : IItem
    {
        string ItemName { get; set; }
        /// <summary>
        /// DfltWhsCode is get-only while WhsCode is settable, so the working warehouse can differ
        /// from the default.
        /// </summary>
        string DfltWhsCode { get; }
        string DefaultRevisionCode { get; set; }
        string BomCode { get; set; }
        string WhsCode { get; set; }
        ItemManager itemManager { get; }
        TimeSpan LeadTime { get; set; }
        TimeSpan ItemInternalLeadTime { get; set; }
        /// <summary>
        /// InternalLeadTimeScope sits beside two internal lead times, one at item level and one at
        /// revision level.
        /// </summary>
        ILTScope InternalLeadTimeScope { get; set; }
        ComponentWHS ComponentWhs { get; set; }
        TimeSpan RevisionInternalLeadTime { get; set; }
        bool MaterialPhantom { get; set; }
        TimeSpan Tolerance { get; set; }
        /// <summary>
        /// Minimum, OrderMultiple, Maximum and the stock limits are double, unlike the decimal
        /// OnHand below.
        /// </summary>
        double Minimum { get; set; }
        double OrderMultiple { get; set; }
        double Maximum { get; set; }
        double MaximumOnStock { get; set; }
        double MinimumOnStock { get; set; }
        double ReqOnStock { get; set; }
        double OrderInterval { get; set; }
        string InventoryUoM { get; set; }
        string InvntUoMCode { get; set; }
        string InvntUoMGroupName { get; set; }
        MRPType Type { get; set; }
        decimal OnHand { get; set; }
        bool PrefferedVendors { get; set; }
        string CardCode { get; set; }
        /// <summary>
        /// Each int cumulative lead time has a bool flag that shares its name, and the two are set
        /// separately.
        /// </summary>
        bool IsCalculatedMaxCumulativeLeadTime { get; set; }
        int MaxCumulativeLeadTime { get; set; }
        bool IsCalculatedMaxCumulativeInternalLeadTime { get; set; }
        int MaxCumulativeInternalLeadTime { get; set; }
        string ItemGroupCode { get; set; }
        string ItemGroupName { get; set; }
        bool IsProductionEquipment { get; set; }
        ManagedByType ManagedBy { get; set; }
        OrderInterval OrderIntervalSettings { get; set; }
    }
}
