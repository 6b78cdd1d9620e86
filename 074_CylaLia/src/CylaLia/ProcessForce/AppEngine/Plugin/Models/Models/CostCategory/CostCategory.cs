/*
 * Defines a cost category master record keyed by Code. It holds its own code and name, active and
 * default markers, and a default cost price list reference.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CostCategory
{
    public class CostCategory : AppEngineUdo, ICloneable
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
        /// U_CostCode is the only Required field, because Code and Name are read-only.
        /// </summary>
        [Required]
        public string U_CostCode { get; set; }
        public string U_CostName { get; set; }
        /// <summary>
        /// Active and Default are strings, so this class does not check them as booleans. It also
        /// does not enforce a single default category.
        /// </summary>
        public string U_Active { get; set; }
        public string U_Default { get; set; }
        public string U_DfltCostPriceList { get; set; }

        object ICloneable.Clone()
        {
            return (CostCategory)this.MemberwiseClone();
        }
        public new CostCategory Clone()
        {
            return (CostCategory)this.MemberwiseClone();
        }
    }

}
