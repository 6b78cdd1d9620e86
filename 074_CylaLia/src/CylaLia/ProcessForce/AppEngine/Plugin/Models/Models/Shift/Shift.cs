/*
 * A shift record keyed by Code, with system fields marked read-only and a required shift code,
 * name and remarks.
 */
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Shift
{
    public class Shift : AppEngineUdo, ICloneable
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
        /// Required is a data-annotation rule, enforced only where validation runs, not on
        /// assignment.
        /// </summary>
        [Required]
        public string U_ShfCode { get; set; }
        public string U_ShfName { get; set; }
        public string U_ShfRemarks { get; set; }
        object ICloneable.Clone()
        {
            return (Shift)base.MemberwiseClone();
        }

        /// <summary>
        /// Returns a member-wise copy typed as Shift; all declared fields are strings or ints, so
        /// nothing mutable is shared.
        /// </summary>
        public new Shift Clone()
        {
            return (Shift)base.MemberwiseClone();
        }

    }
}
