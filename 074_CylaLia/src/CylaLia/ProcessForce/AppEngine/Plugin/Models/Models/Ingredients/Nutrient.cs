/*
 * A nutrient master record keyed by string Code. It has a required U_Code, a description, a unit
 * of measure, a category code, an alternate code and remarks, plus the read-only system fields
 * DocEntry, Object, LogInst and UserSign, and it has no child lists.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class Nutrient : AppEngineUdo, ICloneable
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

        public string U_PFVersion { get; set; }

        public string U_PFDBVersion { get; set; }

        /// <summary>
        /// Required rejects null, empty and whitespace-only codes, and U_Code is separate from the
        /// Code key.
        /// </summary>
        [Required]
        public string U_Code { get; set; }

        public string U_Desc { get; set; }

        public string U_UoM { get; set; }

        public string U_CatCode { get; set; }

        public string U_AltCode { get; set; }

        public string U_Remarks { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Shallow copy, and with only strings and ints the copy shares no mutable state.
        /// </summary>
        public new Nutrient Clone()
        {
            return (Nutrient)MemberwiseClone();
        }

    }
}
