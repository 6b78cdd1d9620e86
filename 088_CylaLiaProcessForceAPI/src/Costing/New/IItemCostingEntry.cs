/*
 * The costing state of one item: its keys, coproduct and scrap lines, rolled costs, per-warehouse
 * cost store, bill of material and rolled report. Rolled has no setter, so the list cannot be
 * replaced through this interface. HasBillOfMaterial is a method next to the BillOfMaterial
 * property. IsCalcuated and HasToBeCalculated are separate flags, and Validate returns a bool.
 */
using CylaLia.ProcessForce.API.Costing.New.Calculator;
using CylaLia.ProcessForce.API.Costing.New.Stores;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.New
{
    public interface IItemCostingEntry
    {
        string Code { get; set; }
        ItemKey ItemKey { get; set; }
        ItemCostingKey CostingKey { get; set; }
        List<ICpScrCostEntry> Coproducts { get; set; }
        List<IRolledCostsEntry> Rolled { get; }
        BaseStore<string, ICostEntity> Costs { get; set; }
        bool IsCalcuated { get; set; }
        bool HasToBeCalculated { get; set; }
        double BatchSize { get; set; }

        bool HasBillOfMaterial();
        IRolledReport RolledReport { get; set; }
        IBillOfMaterial BillOfMaterial { get; set; }

        IEnumerable<ICostEntity> GetCosts();

        bool Validate();
    }
}
