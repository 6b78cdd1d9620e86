/*
 * Bundles one item's roll-up data: batch size, bill of material, rolled cost and report. BatchSize
 * is decimal here but double in IItemCostingEntry.
 */
using CylaLia.ProcessForce.API.Costing.New.Calculator;

namespace CylaLia.ProcessForce.API.Costing.New
{
    public interface ICostingRolupData
    {
        ItemKey ItemKey { get; set; }
        decimal BatchSize { get; set; }
        CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterial BillOfMaterial { get; set; }
        IRolledCostsEntry RolledCost { get; set; }
        IRolledReport RolledReport { get; set; }
    }
}
