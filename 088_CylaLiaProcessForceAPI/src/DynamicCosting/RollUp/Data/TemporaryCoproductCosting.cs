/*
 * Holds one coproduct costing line in memory during a roll-up, with cost, resources, fixed
 * overhead and variable overhead figures and a matching percentage field for each. Key is built
 * from GoodCode and RevisionCode through DynamicCostingDataManager.GetItemKey, so lines for the
 * same good and revision share a key. The two ConvertType overloads translate between the
 * two-letter type codes and DetailType in each direction.
 */
using System;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    [PostSharp.Patterns.Diagnostics.Log]
    class TemporaryCoproductCosting
    {
        /// <summary>
        /// Computed on every read rather than stored, so changing GoodCode or RevisionCode changes
        /// the key at once; a key captured earlier no longer matches this line.
        /// </summary>
        public string Key { get { return DynamicCostingDataManager.GetItemKey(this.GoodCode, this.RevisionCode); } }
        public string ItemCostingEntryId { get; set; }
        public int LineId { get; set; }
        public int LineNo { get; set; }
        public string GoodCode { get; set; }
        public string RevisionCode { get; set; }
        public string CostCategoryCode { get; set; }
        public int SequenceNo { get; set; }
        public string CoproductCode { get; set; }
        public string WarehouseCode { get; set; }
        public DetailType Type { get; set; }
        public string PriceListId { get; set; }
        public decimal CostWhenZero { get; set; }
        public decimal Cost { get; set; }
        public decimal CostPercentage { get; set; }
        public decimal Resources { get; set; }
        public decimal ResourcesPercentage { get; set; }
        public decimal FixedOverhead { get; set; }
        public decimal FixedOverheadPercentage { get; set; }
        public decimal VariableOverhead { get; set; }
        public decimal VariableOverheadPercentage { get; set; }

        /// <summary>
        /// Sets every string to empty, every number to zero and Type to Unknown, so no property
        /// starts as null. An unfilled line converts back to an empty type code through the static
        /// ConvertType.
        /// </summary>
        public TemporaryCoproductCosting()
        {
            this.ItemCostingEntryId = string.Empty;
            this.LineId = 0;
            this.LineNo = 0;
            this.GoodCode = string.Empty;
            this.RevisionCode = string.Empty;
            this.CostCategoryCode = string.Empty;
            this.SequenceNo = 0;
            this.CoproductCode = string.Empty;
            this.WarehouseCode = string.Empty;
            this.Type = DetailType.Unknown;
            this.PriceListId = string.Empty;
            this.CostWhenZero = decimal.Zero;
            this.Cost = decimal.Zero;
            this.CostPercentage = decimal.Zero;
            this.Resources = decimal.Zero;
            this.ResourcesPercentage = decimal.Zero;
            this.FixedOverhead = decimal.Zero;
            this.FixedOverheadPercentage = decimal.Zero;
            this.VariableOverhead = decimal.Zero;
            this.VariableOverheadPercentage = decimal.Zero;
        }

        /// <summary>
        /// Matching is exact and case-sensitive. "PL" gives PriceList, but "pl", an unlisted code
        /// or null falls to the default branch and sets Unknown, overwriting any earlier Type.
        /// </summary>
        public void ConvertType(string coproductType)
        {
            switch (coproductType)
            {
                case "PL":
                    this.Type = DetailType.PriceList;
                    break;
                case "PN":
                    this.Type = DetailType.PriceListWithNoRollUp;
                    break;
                case "ML":
                    this.Type = DetailType.Manual;
                    break;
                case "MN":
                    this.Type = DetailType.ManualWithNoRollUp;
                    break;
                default:
                    this.Type = DetailType.Unknown;
                    break;
            }
        }

        /// <summary>
        /// Inverse of the instance overload for the four known types, so "MN" becomes
        /// ManualWithNoRollUp and then "MN" again. Unknown or any other value yields an empty
        /// string, and passing that back through the instance overload gives Unknown again.
        /// </summary>
        public static string ConvertType(DetailType type)
        {
            string result;

            switch (type)
            {
                case DetailType.PriceList:
                    result = "PL";
                    break;
                case DetailType.PriceListWithNoRollUp:
                    result = "PN";
                    break;
                case DetailType.Manual:
                    result = "ML";
                    break;
                case DetailType.ManualWithNoRollUp:
                    result = "MN";
                    break;
                default:
                    result = string.Empty;
                    break;
            }

            return result;
        }
    }
}
