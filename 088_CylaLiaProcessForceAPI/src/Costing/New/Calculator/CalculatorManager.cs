/*
 * Chooses the cost calculator for an item costing entry. Two calculators are resolved by name from
 * a StructureMap container once, at construction, so every call returns one of the same two
 * objects.
 */
using StructureMap;

namespace CylaLia.ProcessForce.API.Costing.New.Calculator
{
    public class CalculatorManager
    {
        private readonly IContainer _container;

        private ICostCalculator _RawCalculator;
        private ICostCalculator _BomCalculator;
        public CalculatorManager(IContainer container)
        {
            _container = container;
            _BomCalculator = _container.GetInstance<ICostCalculator>("BOM");
            _RawCalculator = _container.GetInstance<ICostCalculator>("RAW");
        }
        public ICostCalculator GetCostCalculator(IItemCostingEntry itemCosting)
        {
            // Entries with a bill of material get the "BOM" calculator, and all others get the
            // "RAW" one.
            return itemCosting.HasBillOfMaterial()
                ? _BomCalculator
                : _RawCalculator;
        }
    }
}
