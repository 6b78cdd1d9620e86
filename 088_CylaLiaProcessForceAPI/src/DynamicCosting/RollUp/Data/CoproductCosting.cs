/*
 * Holds the cost figures of one coproduct line: a base cost plus resources, fixed overhead and
 * variable overhead amounts, each paired with a percentage, together with line, sequence,
 * warehouse and price list identifiers and a DetailType. Each PercentageCost property multiplies
 * its amount by its percentage and divides by 100 on every read, so nothing is cached and a
 * changed amount or percentage shows at once. Instances are built empty, copied field by field
 * from a TemporaryCoproductCosting, or duplicated with Clone, and all three paths set the same
 * sixteen stored properties.
 */
using System;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    internal class CoproductCosting
    {
        public int LineId { get; set; }

        public int LineNo { get; set; }

        public int SequenceNo { get; set; }

        public string CoproductCode { get; set; }

        public string WarehouseCode { get; set; }

        public DetailType Type { get; set; }

        public string PriceListId { get; set; }

        /// <summary>
        /// CostWhenZero is only stored and copied here; unlike Detail, none of the computed costs
        /// below falls back to it when Cost is zero.
        /// </summary>
        public decimal CostWhenZero { get; set; }


        public decimal Cost { get; set; }
        public decimal CostPercentage { get; set; }
        /// <summary>
        /// Percentages are on a 0-100 scale: Cost 200 with CostPercentage 25 gives 200 * 25 / 100 =
        /// 50, and a zero Cost gives 0 whatever the percentage.
        /// </summary>
        public decimal CostPercentageCost
        {
            get { return Cost * CostPercentage / 100; }
        }


        public decimal Resources { get; set; }
        public decimal ResourcesPercentage { get; set; }
        /// <summary>
        /// Same rule as the cost share: Resources 80 at 12.5 percent gives 80 * 12.5 / 100 = 10.
        /// </summary>
        public decimal ResourcesPercentageCost
        {
            get { return Resources * ResourcesPercentage / 100; }
        }

        public decimal FixedOverhead { get; set; }
        public decimal FixedOverheadPercentage { get; set; }
        public decimal FixedOverheadPercentageCost
        {
            get { return FixedOverhead * FixedOverheadPercentage / 100; }
        }

        public decimal VariableOverhead { get; set; }
        public decimal VariableOverheadPercentage { get; set; }

        /// <summary>
        /// Decimal arithmetic throws OverflowException rather than wrapping if an amount times its
        /// percentage leaves the decimal range.
        /// </summary>
        public decimal VariableOverheadPercentageCost
        {
            get { return VariableOverhead * VariableOverheadPercentage / 100; }
        }

        public CoproductCosting()
        {
            LineId = 0;
            LineNo = 0;
            SequenceNo = 0;
            CoproductCode = "";
            WarehouseCode = "";
            Type = DetailType.Unknown;
            PriceListId = "";
            CostWhenZero = Decimal.Zero;
            Cost = Decimal.Zero;
            CostPercentage = Decimal.Zero;
            Resources = Decimal.Zero;
            ResourcesPercentage = Decimal.Zero;
            FixedOverhead = Decimal.Zero;
            FixedOverheadPercentage = Decimal.Zero;
            VariableOverhead = Decimal.Zero;
            VariableOverheadPercentage = Decimal.Zero;
        }

        /// <summary>
        /// Copies each of the sixteen stored values one to one; a null tempCoproduct throws
        /// NullReferenceException on the first read.
        /// </summary>
        public CoproductCosting(TemporaryCoproductCosting tempCoproduct)
        {
            LineId = tempCoproduct.LineId;
            LineNo = tempCoproduct.LineNo;
            SequenceNo = tempCoproduct.SequenceNo;
            CoproductCode = tempCoproduct.CoproductCode;
            WarehouseCode = tempCoproduct.WarehouseCode;
            Type = tempCoproduct.Type;
            PriceListId = tempCoproduct.PriceListId;
            CostWhenZero = tempCoproduct.CostWhenZero;
            Cost = tempCoproduct.Cost;
            CostPercentage = tempCoproduct.CostPercentage;
            Resources = tempCoproduct.Resources;
            ResourcesPercentage = tempCoproduct.ResourcesPercentage;
            FixedOverhead = tempCoproduct.FixedOverhead;
            FixedOverheadPercentage = tempCoproduct.FixedOverheadPercentage;
            VariableOverhead = tempCoproduct.VariableOverhead;
            VariableOverheadPercentage = tempCoproduct.VariableOverheadPercentage;
        }


        /// <summary>
        /// Returns a separate instance with the same values, so amounts or percentages can be
        /// changed on the copy without touching this one; the strings are shared, which is harmless
        /// because strings are immutable.
        /// </summary>
        internal CoproductCosting Clone()
        {
            return new CoproductCosting
            {
                LineId = LineId,
                LineNo = LineNo,
                SequenceNo = SequenceNo,
                CoproductCode = CoproductCode,
                WarehouseCode = WarehouseCode,
                Type = Type,
                PriceListId = PriceListId,
                CostWhenZero = CostWhenZero,
                Cost = Cost,
                CostPercentage = CostPercentage,
                Resources = Resources,
                ResourcesPercentage = ResourcesPercentage,
                FixedOverhead = FixedOverhead,
                FixedOverheadPercentage = FixedOverheadPercentage,
                VariableOverhead = VariableOverhead,
                VariableOverheadPercentage = VariableOverheadPercentage
            };
        }
    }
}
