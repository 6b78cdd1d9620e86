/*
 * A costed BOM row that combines price data and BOM-row data. Its base price is read-only and is
 * given either as an IRolledPrice or as an IResourceCostingEntry, through the two SetBasePrice
 * overloads.
 */
using CylaLia.ProcessForce.API.Costing.New.Calculator;
using CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data;

namespace CylaLia.ProcessForce.API.Costing.New
{
    public interface ICostRolledRow:IRolledPrice, IRolledBomRow
    {
        string U_CostingType { get; set; }
        bool Collapsed { get; set; }
        string U_CostingPriceListId { get; set; }

        void Calculate();
        IRolledPrice BasePrice { get; }
        IResourceCostingEntry BaseResoucePrice { get; }
        void SetBasePrice(IRolledPrice price);
        void SetBasePrice(IResourceCostingEntry price);

        string GetParentGUID();

    }
}
