/*
 * ReasonGroupQualityControl is a reason group record keyed by Code, with ReadOnly system fields
 * and editable U_RsnGrp fields. Its Clone makes a shallow MemberwiseClone.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonGroup
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;

    public class ReasonGroupQualityControl : AppEngineUdo, ICloneable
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
        /// Required makes data annotation validation reject a null, empty or whitespace-only group
        /// code. The attribute alone does not block assignment.
        /// </summary>
        [Required]
        public string U_RsnGrpCode { get; set; }

        public string U_RsnGrpName { get; set; }

        public string U_RsnGrpRemarks { get; set; }

        object ICloneable.Clone()
        {
            return (ReasonGroupQualityControl)MemberwiseClone();
        }

        public ReasonGroupQualityControl Clone()
        {
            return (ReasonGroupQualityControl)MemberwiseClone();
        }
    }
}
