/*
 * Defines a downtime reason keyed by Code, with a name, remarks and the reason group it belongs
 * to.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Documents
{
    public class DownTimeReason : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The blank line does not detach the attribute, so Required still applies to
        /// U_ReasonGroup.
        /// </summary>
        [Required]

        public string U_ReasonGroup { get; set; }
        public string U_Remarks { get; set; }


        object ICloneable.Clone()
        {
            return (DownTimeReason)this.MemberwiseClone();
        }
        public new DownTimeReason Clone()
        {
            return (DownTimeReason)this.MemberwiseClone();
        }
    }

}
