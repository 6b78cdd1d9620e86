/*
 * Describes a resource group as a flat record with system identity fields plus a group code and
 * name. It has no child lists, so Clone's shallow copy shares nothing that can change.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceGroup
{
    public class ResourceGroup : AppEngineUdo, ICloneable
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

        /// <summary>
        /// Required makes data-annotation validation reject a null, empty or whitespace-only group
        /// code. The group name may be null.
        /// </summary>
        [Required]
        public string U_RscGrpCode { get; set; }
        public string U_RscGrpName { get; set; }

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public ResourceGroup Clone()
        {
            return (ResourceGroup)this.MemberwiseClone();
        }
    }

}
