/*
 * Describes one example batch size in a cost comparison. It holds a default marker, a description
 * and cost totals by category, and is keyed by its line number.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CostsComparison
{
    public class ExampleBatchSizes : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// Nothing in this class limits U_IsDefault to one line per comparison.
        /// </summary>
        public string U_IsDefault { get; set; }
        public double? U_BatchSize { get; set; }
        public string U_Description { get; set; }
        public double? U_TCMaterial { get; set; }
        public double? U_TCResources { get; set; }
        public double? U_TCFixOH { get; set; }
        public double? U_TCVarOH { get; set; }
        /// <summary>
        /// U_TCTotal is stored as given and is not summed from the four totals above.
        /// </summary>
        public double? U_TCTotal { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (ExampleBatchSizes)this.MemberwiseClone();
        }
        public new ExampleBatchSizes Clone()
        {
            return (ExampleBatchSizes)this.MemberwiseClone();
        }

    }

}
