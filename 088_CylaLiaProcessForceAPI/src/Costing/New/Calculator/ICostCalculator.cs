/*
 * Turns one item costing entry and its settings into a rolled report.
 */
namespace CylaLia.ProcessForce.API.Costing.New.Calculator
{
    public interface ICostCalculator
    {
        IRolledReport Calculate(IItemCostingEntry itemCosting, CalculatorSettings settings);
    }
}
