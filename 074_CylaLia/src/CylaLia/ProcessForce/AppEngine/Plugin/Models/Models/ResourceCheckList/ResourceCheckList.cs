/*
 * Holds one checklist entry. It has codes for resource, operation, routing and property, several
 * nullable integer references, a stored word code and remarks beside current ones, a numeric
 * value, a checked flag and an employee id. Clone returns a shallow copy.
 */
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCheckList
{
    public class ResourceCheckList : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// Unlike Resource, Code and Name have no ReadOnly attribute, and the class has no
        /// U_LineNum, so each entry is a top-level record keyed by Code alone.
        /// </summary>
        [Key]
        public string Code { get; set; }
        public string Name { get; set; }

        public string U_RscCode { get; set; }
        public string U_OprCode { get; set; }
        public string U_RtgCode { get; set; }
        public string U_PrpCode { get; set; }
        public int? U_MorEntry { get; set; }
        public int? U_RtgOprCode { get; set; }
        public int? U_RtopRscCode { get; set; }
        public string U_WordCode { get; set; }
        public string U_Remarks { get; set; }
        public string U_CurrentWordCode { get; set; }
        public string U_CurrentRemarks { get; set; }
        public double? U_Value { get; set; }
        public YesNoType? U_Checked { get; set; }
        public int? U_EmplID { get; set; }

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public ResourceCheckList Clone()
        {
            return (ResourceCheckList)this.MemberwiseClone();
        }
    }

}
