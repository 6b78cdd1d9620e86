/*
 * One stored cost record for an item and a costing category. It holds a warehouse code, a price
 * list and an item cost, plus fixed and variable overhead figures, each split into amount,
 * percentage, percentage cost, other and subtotal, and a total. Unlike IResourceCostingEntry,
 * every figure here has a setter, including the subtotals and U_Total. ResetChanged and IsChanged
 * sit beside a separate, settable HasToBeUpdated flag.
 */
using System;

namespace CylaLia.ProcessForce.API.Costing.New
{
    public interface ICostEntity:ICloneable
    {
        ItemKey ItemKey { get; set; }
        ItemCostingKey CostKey { get; set; }
        string CostingCategoryCode { get; set; }
        string Code { get; set; }
        int LineId { get; set; }
        string Object { get; set; }
        int LogInst { get; set; }
        int U_LineNum { get; set; }
        string U_Use { get; set; }
        string U_WhsCode { get; set; }
        string U_Type { get; set; }
        string U_PriceList { get; set; }
        void ResetChanged();
        bool IsChanged();
        decimal U_WhenZero { get; set; }
        decimal U_ItemCost { get; set; }
        decimal U_FixOH { get; set; }
        decimal U_FixOHPrct { get; set; }
        decimal U_FixOHPrctCost { get; set; }
        decimal U_FixOHOther { get; set; }
        decimal U_FixOHSubTotal { get; set; }
        decimal U_VarOH { get; set; }
        decimal U_VarOHPrct { get; set; }
        decimal U_VarOHPrctCost { get; set; }
        decimal U_VarOHOther { get; set; }
        decimal U_VarOHSubTotal { get; set; }
        decimal U_Total { get; set; }
        string U_Remarks { get; set; }

        decimal CalcPrice { get; set; }
        bool HasToBeUpdated { get; set; }
    }
}
