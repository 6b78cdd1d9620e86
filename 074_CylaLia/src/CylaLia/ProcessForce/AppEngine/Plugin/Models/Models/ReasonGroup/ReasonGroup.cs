/*
 * Holds one reason group record: read-only API properties, version strings and the group code and
 * description. Unlike in ReasonCode, Code here is marked both key and read-only. Both Clone
 * methods make the same shallow MemberwiseClone copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonGroup
{
    public class ReasonGroup : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {
        // API Property
        [ReadOnly(true)]
        [Key]
        public string Code { get; set; }

        // API Property
        [ReadOnly(true)]
        public string Name { get; set; }

        // API Property
        [ReadOnly(true)]
        public int DocEntry { get; set; }

        // API Property
        [ReadOnly(true)]
        public string Object { get; set; }

        // API Property
        [ReadOnly(true)]
        public int UserSign { get; set; }

        public string U_PFVersion { get; set; }
        public string U_PFDBVersion { get; set; }

        /// <summary>
        /// DataAnnotations validation rejects a null, empty or whitespace-only U_ReasonGrpCode,
        /// since Required disallows empty strings by default.
        /// </summary>
        [Required]
        public string U_ReasonGrpCode { get; set; }
        public string U_ReasonGrpDesc { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }
        public ReasonGroup Clone()
        {
            return (ReasonGroup)this.MemberwiseClone();
        }
    }
}
