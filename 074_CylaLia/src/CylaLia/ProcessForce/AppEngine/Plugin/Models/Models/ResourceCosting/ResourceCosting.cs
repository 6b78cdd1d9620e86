/*
 * Describes the costing of one resource. It holds system identity fields, version strings, the
 * resource and cost category codes, a sorting text and two contained line lists: cost lines and
 * overhead lines. Clone is shallow, so a copy shares both lists with its source.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCosting
{
    public class ResourceCosting : AppEngineUdo, ICloneable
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

        /// <summary>
        /// Required makes data-annotation validation reject a null, empty or whitespace-only
        /// U_RscCode. The category and sorting codes may be left null.
        /// </summary>
        [Required]
        public string U_RscCode { get; set; }
        public string U_CostCategoryCode { get; set; }
        public string U_Sorting { get; set; }

        /// <summary>
        /// Both lists are containment navigations whose lines key on their own U_LineNum inside
        /// this costing.
        /// </summary>
        [Contained]
        public List<ResourceCostingCosts> Costs { get; set; }
        [Contained]
        public List<ResourceCostingOverheadCosts> OverheadCosts { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public ResourceCosting Clone()
        {
            return (ResourceCosting)this.MemberwiseClone();
        }
    }

}
