/*
 * Defines a cost comparison for one item, keyed by Code. It holds the revision, cost category,
 * routing, sorting and batch-size settings, and a contained list of example batch sizes, each
 * carrying its own cost totals.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CostsComparison
{
    public class CostsComparison : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        [Key]
        public string Code { get; set; }
        [ReadOnly(true)]
        public string Name { get; set; }
        [ReadOnly(true)]
        public int DocEntry { get; set; }
        [ReadOnly(true)]
        public string Object { get; set; }
        [ReadOnly(true)]
        public int LogInst { get; set; }
        [ReadOnly(true)]
        public int UserSign { get; set; }

        public string U_PFVersion { get; set; }
        public string U_PFDBVersion { get; set; }
        [Required]
        public string U_ItemCode { get; set; }
        public string U_RevisionCode { get; set; }
        public string U_CostCategoryCode { get; set; }
        public string U_RoutingCode { get; set; }
        public string U_Sorting { get; set; }
        /// <summary>
        /// This is a string here, while CostedBillOfMaterials stores a field of the same name as
        /// YesNoType?, so values need converting to move between the two.
        /// </summary>
        public string U_UseFGBatchSize { get; set; }

        [Contained]
        public List<ExampleBatchSizes> ExampleBatchSizes { get; set; }
        object ICloneable.Clone()
        {
            return (CostsComparison)this.MemberwiseClone();
        }
        /// <summary>
        /// The copy shares the ExampleBatchSizes list with the original, because MemberwiseClone
        /// does not copy collections.
        /// </summary>
        public new CostsComparison Clone()
        {
            return (CostsComparison)this.MemberwiseClone();
        }
    }

}
