/*
 * Holds one cost line of a resource costing, keyed by U_LineNum. It has an hour rate and fixed and
 * variable overhead inputs (amount, percent and other), beside ReadOnly results for percent cost,
 * subtotals and total. Clone returns a shallow copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCosting
{
    public class ResourceCostingCosts : AppEngineUdo, ICloneable
    {
        public string U_CostType { get; set; }
        public double? U_HourRate { get; set; }
        public double? U_FixOH { get; set; }
        public double? U_FixOHPrct { get; set; }
        /// <summary>
        /// The ReadOnly results are non-nullable doubles, so they read as 0 rather than null until
        /// set, while the inputs beside them stay nullable. No code in this class derives the
        /// results from the inputs.
        /// </summary>
        [ReadOnly(true)]
        public double U_FixOHPrctCost { get; set; }
        public double? U_FixOHOther { get; set; }
        [ReadOnly(true)]
        public double U_FixOHSubTotal { get; set; }
        public double? U_VarOH { get; set; }
        public double? U_VarOHPrct { get; set; }
        [ReadOnly(true)]
        public double U_VarOHPrctCost { get; set; }
        public double? U_VarOHOther { get; set; }
        [ReadOnly(true)]
        public double U_VarOHSubTotal { get; set; }
        [ReadOnly(true)]
        public double U_Total { get; set; }
        public string U_Remarks { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public ResourceCostingCosts Clone()
        {
            return (ResourceCostingCosts)this.MemberwiseClone();
        }
    }

}
