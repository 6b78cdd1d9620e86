/*
 * A coproduct or scrap cost line, told apart by DataType. For item cost, resource cost, fixed
 * overhead and variable overhead it keeps an amount, a percentage and a percentage value, all
 * settable decimals. These sit next to the warehouse, sequence, price list and item codes.
 * GetPrice and SetPrice read and write the line as an IRolledPrice.
 */
namespace CylaLia.ProcessForce.API.Costing.New
{
    public interface ICpScrCostEntry
    {
        string CostingCategoryCode { get; set; }
        string Code { get; set; }
        int U_LineNum { get; set; }
        int LineId { get; set; }
        CPSCType DataType { get; set; }
        string U_Use { get; set; }
        string U_WhsCode { get; set; }
        int U_SequenceNo { get; set; }
        string U_ItemCode { get; set; }
        string U_Type { get; set; }
        string U_PriceList { get; set; }
        decimal U_WhenZero { get; set; }
        decimal U_ItemCost { get; set; }
        decimal U_ItemCostPrct { get; set; }
        decimal U_ItemCostPrctValue { get; set; }
        decimal U_RscCost { get; set; }
        decimal U_RscCostPrct { get; set; }
        decimal U_RscCostPrctValue { get; set; }
        decimal U_FixOH { get; set; }
        decimal U_FixOHPrct { get; set; }
        decimal U_FixOHPrctValue { get; set; }
        decimal U_VarOH { get; set; }
        decimal U_VarOHPrct { get; set; }
        decimal U_VarOHPrctValue { get; set; }

        ItemKey ItemKey { get; set; }
        ItemCostingKey CostKey { get; set; }
        string U_Remarks { get; set; }
        
        IRolledPrice GetPrice();
        void SetPrice(IRolledPrice price);
    }
}
