using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    /// <summary>
    /// This class represents costing data of an item's scrap.
    /// </summary>
    [Log]
    internal class ScrapCosting
    {
        #region Properties

        /// <summary>
        /// Gets or sets the line identifier.
        /// </summary>
        public int LineId { get; set; }

        /// <summary>
        /// Gets or sets the line number.
        /// </summary>
        public int LineNo { get; set; }

        /// <summary>
        /// Gets or sets the sequence number.
        /// </summary>
        public int SequenceNo { get; set; }

        /// <summary>
        /// Gets or sets the scrap code.
        /// </summary>
        public string ScrapCode { get; set; }

        /// <summary>
        /// Gets or sets the warehouse code.
        /// </summary>
        public string WarehouseCode { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public DetailType Type { get; set; }

        /// <summary>
        /// Gets or sets the price list identifier.
        /// </summary>
        public string PriceListId { get; set; }

        /// <summary>
        /// Gets or sets the cost when zero.
        /// </summary>
        public decimal CostWhenZero { get; set; }

        /// <summary>
        /// Gets or sets the cost.
        /// </summary>
        public decimal Cost { get; set; }

        /// <summary>
        /// Gets or sets the cost percentage.
        /// </summary>
        public decimal CostPercentage { get; set; }

        /// <summary>
        /// Gets the cost percentage cost.
        /// </summary>
        public decimal CostPercentageCost
        {
            get
            {
                // Percentages are stored as whole percent, not fractions: a Cost of 200 with a
                // CostPercentage of 15 yields 30. The value is computed on each read, so it always
                // follows later changes to either property.
                return Cost * CostPercentage / 100;
            }
        }

        /// <summary>
        /// Gets or sets the resources.
        /// </summary>
        public decimal Resources { get; set; }

        /// <summary>
        /// Gets or sets the resources percentage.
        /// </summary>
        public decimal ResourcesPercentage { get; set; }

        /// <summary>
        /// Gets the resources percentage cost.
        /// </summary>
        public decimal ResourcesPercentageCost
        {
            get
            {
                // The resource share follows the same percent rule: Resources of 80 at 25 percent
                // gives 20.
                return this.Resources * ResourcesPercentage / 100;
            }
        }

        /// <summary>
        /// Gets or sets the fixed overhead.
        /// </summary>
        public decimal FixedOverhead { get; set; }

        /// <summary>
        /// Gets or sets the fixed overhead percentage.
        /// </summary>
        public decimal FixedOverheadPercentage { get; set; }

        /// <summary>
        /// Gets the fixed overhead percentage cost.
        /// </summary>
        public decimal FixedOverheadPercentageCost
        {
            get
            {
                // Fixed overhead of 40 at 50 percent gives 20. A zero percentage means the scrap
                // carries none of this overhead.
                return FixedOverhead * FixedOverheadPercentage / 100;
            }
        }

        /// <summary>
        /// Gets or sets the variable overhead.
        /// </summary>
        public decimal VariableOverhead { get; set; }

        /// <summary>
        /// Gets or sets the variable overhead percentage.
        /// </summary>
        public decimal VariableOverheadPercentage { get; set; }

        /// <summary>
        /// Gets the variable overhead percentage cost.
        /// </summary>
        public decimal VariableOverheadPercentageCost
        {
            get
            {
                // Variable overhead uses the same rule. Percentages are not capped at 100, so the
                // share can exceed the base amount.
                return VariableOverhead * VariableOverheadPercentage / 100;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ScrapCosting"/> class.
        /// </summary>
        public ScrapCosting()
        {
            LineId = 0;
            LineNo = 0;
            SequenceNo = 0;
            ScrapCode = "";
            WarehouseCode = "";
            // Type starts as Unknown and all codes as empty strings, so a default instance never
            // holds null codes.
            Type = DetailType.Unknown;
            PriceListId = "";
            CostWhenZero = 0;
            Cost = 0;
            CostPercentage = 0;
            Resources = 0;
            ResourcesPercentage = 0;
            FixedOverhead = 0;
            FixedOverheadPercentage = 0;
            VariableOverhead = 0;
            VariableOverheadPercentage = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScrapCosting"/> class.
        /// </summary>
        /// <param name="tempScrap">The temporary scrap costing.</param>
        public ScrapCosting(TemporaryScrapCosting tempScrap)
        {
            // Every stored field is copied from the temporary record. The percentage costs are
            // derived on read, so they need no copy. A null tempScrap throws
            // NullReferenceException on the first access.
            LineId = tempScrap.LineId;
            LineNo = tempScrap.LineNo;
            SequenceNo = tempScrap.SequenceNo;
            ScrapCode = tempScrap.ScrapCode;
            WarehouseCode = tempScrap.WarehouseCode;
            Type = tempScrap.Type;
            PriceListId = tempScrap.PriceListId;
            CostWhenZero = tempScrap.CostWhenZero;
            Cost = tempScrap.Cost;
            CostPercentage = tempScrap.CostPercentage;
            Resources = tempScrap.Resources;
            ResourcesPercentage = tempScrap.ResourcesPercentage;
            FixedOverhead = tempScrap.FixedOverhead;
            FixedOverheadPercentage = tempScrap.FixedOverheadPercentage;
            VariableOverhead = tempScrap.VariableOverhead;
            VariableOverheadPercentage = tempScrap.VariableOverheadPercentage;
        }
        #endregion
        #region Implementation

        /// <summary>
        /// Method for the deep cloning simplified.
        /// </summary>
        /// <returns>Severally cloned registration record element with all its fields.</returns>
        internal ScrapCosting Clone()
        {
            // All fields are value types or immutable strings, so the copy shares nothing mutable
            // with the original.
            return new ScrapCosting()
            {
                LineId = this.LineId,
                LineNo = this.LineNo,
                SequenceNo = this.SequenceNo,
                ScrapCode = this.ScrapCode,
                WarehouseCode = this.WarehouseCode,
                Type = this.Type,
                PriceListId = this.PriceListId,
                CostWhenZero = this.CostWhenZero,
                Cost = this.Cost,
                CostPercentage = this.CostPercentage,
                Resources = this.Resources,
                ResourcesPercentage = this.ResourcesPercentage,
                FixedOverhead = this.FixedOverhead,
                FixedOverheadPercentage = this.FixedOverheadPercentage,
                VariableOverhead = this.VariableOverhead,
                VariableOverheadPercentage = this.VariableOverheadPercentage
            };
        }
        #endregion
    }
}
