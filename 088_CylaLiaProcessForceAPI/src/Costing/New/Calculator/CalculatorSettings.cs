/*
 * Holds the parameters of one cost calculation and makes shallow copies of them through
 * ICloneable.
 */
using System;

namespace CylaLia.ProcessForce.API.Costing.New.Calculator
{
    public class CalculatorSettings : ICloneable
    {
        public int Level { get; set; } = 0;
        public ItemCostingKey EntryPoint { get; set; } = null;
        public decimal QuantityToCalculate { get; set; }
        public decimal BatchSizeToCalculate { get; set; }
        public string Routing { get; set; } = null;
        public IItemCostingEntry CurrentItemCosting { get; set; } = null;
        public string WhsCode;
        public string Guid;

        /// <summary>
        /// Object references are copied as they are, so the clone shares its EntryPoint key and
        /// CurrentItemCosting entry with this instance; callers must cast the returned object back
        /// to CalculatorSettings.
        /// </summary>
        public object Clone()
        {
            return new CalculatorSettings
            {
                Level = Level,
                EntryPoint = EntryPoint,
                QuantityToCalculate = QuantityToCalculate,
                CurrentItemCosting = CurrentItemCosting,
                WhsCode = WhsCode,
                Guid=Guid
            };
        }
    }
}
