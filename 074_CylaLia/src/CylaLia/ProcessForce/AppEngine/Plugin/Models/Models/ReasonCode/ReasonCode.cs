/*
 * Holds one reason code record: API properties, version strings and the reason fields, with Code
 * as the key but not marked read-only like the other API properties. Its two Clone methods return
 * the same shallow MemberwiseClone copy, one typed and one through ICloneable.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonCode
{
    public class ReasonCode : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {
        // API Property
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
        public int LogInst { get; set; }

        // API Property
        [ReadOnly(true)]
        public int UserSign { get; set; }

        public string U_PFVersion { get; set; }
        public string U_PFDBVersion { get; set; }

        /// <summary>
        /// Validation through DataAnnotations fails when U_ReasonCode is null, empty or only
        /// whitespace, since Required rejects those by default.
        /// </summary>
        [Required]
        public string U_ReasonCode { get; set; }
        public string U_ReasonDesc { get; set; }
        public string U_ReasonGroup { get; set; }
        public string U_Remarks { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }
        public ReasonCode Clone()
        {
            return (ReasonCode)this.MemberwiseClone();
        }
    }
}
