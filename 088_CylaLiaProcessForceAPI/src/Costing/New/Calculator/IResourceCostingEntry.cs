/*
 * A resource cost line: an hourly rate plus fixed and variable overhead parts. The percentage
 * costs, the subtotals and Total have no setter, so an implementation derives them and callers
 * cannot assign them; the other figures are inputs. Because it is ICloneable, it can be copied
 * before it is changed.
 */
using CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data;
using System;

namespace CylaLia.ProcessForce.API.Costing.New.Calculator
{
    public interface IResourceCostingEntry: ICloneable
    {
        ResourceCostType CostType { get; set; }
        decimal HourlyRate { get; set; }
        decimal FixedOverhead { get; set; }
        decimal FixedOverheadPercentage { get; set; }
        decimal FixedOverheadPercentageCost { get; }
        decimal FixedOverheadOther { get; set; }
        decimal FixedOverheadSubTotal { get; }
        decimal VariableOverhead { get; set; }
        decimal VariableOverheadPercentage { get; set; }
        decimal VariableOverheadPercentageCost { get; }
        decimal VariableOverheadOther { get; set; }
        decimal VariableOverheadSubTotal { get; }
        decimal Total { get; }
    }
}
