/*
 * A record with read-only system fields, a required U_Code and editable U_Name and U_Remarks,
 * copied shallowly by both Clone methods.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.AcceptanceQualityLimit
{
    public class AcceptanceQualityLimit : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// ReadOnly(true) is only metadata here: the public setters on Code and the other system
        /// fields still assign freely.
        /// </summary>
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
        /// Required makes data-annotation validation reject a null or empty U_Code. U_Name and
        /// U_Remarks carry no such rule.
        /// </summary>
        [Required]
        public string U_Code { get; set; }

        public string U_Name { get; set; }

        public string U_Remarks { get; set; }

        object ICloneable.Clone()
        {
            return (AcceptanceQualityLimit)MemberwiseClone();
        }

        public AcceptanceQualityLimit Clone()
        {
            return (AcceptanceQualityLimit)MemberwiseClone();
        }
    }
}
