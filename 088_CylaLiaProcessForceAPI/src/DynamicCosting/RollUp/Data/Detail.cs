/*
 * Holds one costing detail of an item: a cost with a fallback CostWhenZero, and fixed and variable
 * overhead, each built from a flat amount, a percentage of the effective cost and an other amount.
 * The effective cost is Cost unless Cost is exactly zero, in which case CostWhenZero takes its
 * place. The percentage costs, the two subtotals and Total all derive from it on every read.
 * IsRollUpCompliant is decided from Type alone. Instances are built empty, copied from a
 * TemporaryDetail, or duplicated with Clone.
 */
using System;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    internal class Detail
    {
        public int LineId { get; set; }

        public int LineNo { get; set; }

        public string WarehouseCode { get; set; }

        public DetailType Type { get; set; }

        public string PriceListId { get; set; }

        /// <summary>
        /// Used only when Cost equals zero exactly; a negative Cost is used as it is.
        /// </summary>
        public decimal CostWhenZero { get; set; }

        public decimal Cost { get; set; }

        public decimal FixedOverhead { get; set; }

        public decimal FixedOverheadPercentage { get; set; }

        public decimal FixedOverheadPercentageCost
        {
            get
            {
                // Example: Cost 0, CostWhenZero 40 and FixedOverheadPercentage 10 give 40 * 10 /
                // 100 = 4; with Cost 50 the same percentage gives 5 and CostWhenZero is ignored.
                return (Cost == Decimal.Zero ? CostWhenZero : Cost) * FixedOverheadPercentage / 100;
            }
        }

        public decimal FixedOverheadOther { get; set; }

        public decimal FixedOverheadSubTotal
        {
            get
            {
                // Continuing the example, FixedOverhead 5 plus the percentage cost 4 plus
                // FixedOverheadOther 1 gives 10.
                return FixedOverhead + FixedOverheadPercentageCost + FixedOverheadOther;
            }
        }

        public decimal VariableOverhead { get; set; }

        public decimal VariableOverheadPercentage { get; set; }

        public decimal VariableOverheadPercentageCost
        {
            get
            {
                return (Cost == Decimal.Zero ? CostWhenZero : Cost) * VariableOverheadPercentage / 100;
            }
        }

        public decimal VariableOverheadOther { get; set; }

        public decimal VariableOverheadSubTotal
        {
            get
            {
                // With VariableOverhead 2, VariableOverheadPercentage 50 on the effective cost 40,
                // and no other amount, this is 2 + 20 + 0 = 22.
                return VariableOverhead + VariableOverheadPercentageCost + VariableOverheadOther;
            }
        }

        public decimal Total
        {
            get
            {
                // The effective cost is added once more here, so the example's Total is 40 + 10 +
                // 22 = 72.
                return (Cost == Decimal.Zero ? CostWhenZero : Cost) + FixedOverheadSubTotal + VariableOverheadSubTotal;
            }
        }

        public bool IsRollUpCompliant
        {
            get
            {
                // Any DetailType value other than these four counts as compliant; a new Detail
                // starts as Unknown, so it is non-compliant until Type is set.
                if (Type == DetailType.Unknown || Type == DetailType.AutomaticWithNoRollUp || Type == DetailType.PriceListWithNoRollUp || Type == DetailType.ManualWithNoRollUp)
                {
                    return false;
                }

                return true;
            }
        }


        public Detail()
        {
            LineId = 0;
            LineNo = 0;
            WarehouseCode = "";
            Type = DetailType.Unknown;
            PriceListId = "";
            CostWhenZero = Decimal.Zero;
            Cost = Decimal.Zero;
            FixedOverhead = Decimal.Zero;
            FixedOverheadPercentage = Decimal.Zero;
            FixedOverheadOther = Decimal.Zero;
            VariableOverhead = Decimal.Zero;
            VariableOverheadPercentage = Decimal.Zero;
            VariableOverheadOther = Decimal.Zero;
        }

        /// <summary>
        /// Copies each of the thirteen stored values from tempDetail; a null tempDetail throws
        /// NullReferenceException.
        /// </summary>
        public Detail(TemporaryDetail tempDetail)
        {
            LineId = tempDetail.LineId;
            LineNo = tempDetail.LineNo;
            WarehouseCode = tempDetail.WarehouseCode;
            Type = tempDetail.Type;
            PriceListId = tempDetail.PriceListId;
            CostWhenZero = tempDetail.CostWhenZero;
            Cost = tempDetail.Cost;
            FixedOverhead = tempDetail.FixedOverhead;
            FixedOverheadPercentage = tempDetail.FixedOverheadPercentage;
            FixedOverheadOther = tempDetail.FixedOverheadOther;
            VariableOverhead = tempDetail.VariableOverhead;
            VariableOverheadPercentage = tempDetail.VariableOverheadPercentage;
            VariableOverheadOther = tempDetail.VariableOverheadOther;
        }

        /// <summary>
        /// The copy holds its own values, so ItemCosting.Clone can hand out Details that change
        /// independently of the originals.
        /// </summary>
        internal Detail Clone()
        {
            return new Detail
            {
                LineId = LineId,
                LineNo = LineNo,
                WarehouseCode = WarehouseCode,
                Type = Type,
                PriceListId = PriceListId,
                CostWhenZero = CostWhenZero,
                Cost = Cost,
                FixedOverhead = FixedOverhead,
                FixedOverheadPercentage = FixedOverheadPercentage,
                FixedOverheadOther = FixedOverheadOther,
                VariableOverhead = VariableOverhead,
                VariableOverheadPercentage = VariableOverheadPercentage,
                VariableOverheadOther = VariableOverheadOther,
            };
        }

    }
}
