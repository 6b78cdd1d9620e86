/*
 * Holds a sampling table header: read-only identity and audit fields, plus three editable fields
 * of which only U_Code is required. It has no child lines, so Clone's shallow copy is independent
 * of the original.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SamplingTable
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    public class SamplingTable : AppEngineUdo, ICloneable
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
        /// Required rejects null, empty and whitespace-only strings by default, so U_Code must
        /// carry real text to pass validation.
        /// </summary>
        [Required]
        public string U_Code { get; set; }

        public string U_Name { get; set; }

        public string U_Remarks { get; set; }

        object ICloneable.Clone()
        {
            return (SamplingTable)this.MemberwiseClone();
        }

        public SamplingTable Clone()
        {
            return (SamplingTable)this.MemberwiseClone();
        }
    }
}
