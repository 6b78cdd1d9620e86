/*
 * ReasonNcmr has the same shape as Reason: a ReadOnly Code, Name and system fields, a required
 * U_RsnCode, an optional name, remarks and group code, and a shallow Clone. Because it is a
 * separate type, a Reason instance cannot be used where a ReasonNcmr is expected, even though the
 * fields match.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonNcmr
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;

    public class ReasonNcmr : AppEngineUdo, ICloneable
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

        [Required]
        public string U_RsnCode { get; set; }

        public string U_RsnName { get; set; }

        public string U_RsnRemarks { get; set; }

        public string U_RsnGrpCode { get; set; }

        object ICloneable.Clone()
        {
            return (ReasonNcmr)MemberwiseClone();
        }

        public ReasonNcmr Clone()
        {
            return (ReasonNcmr)MemberwiseClone();
        }
    }
}
