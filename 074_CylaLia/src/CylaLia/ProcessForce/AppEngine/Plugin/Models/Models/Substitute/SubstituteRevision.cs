/*
 * A substitute revision row keyed by U_LineNum: revision, an item code and its revision, a default
 * flag, a validity window, a ratio and three Rpl flags.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Substitute
{
    public class SubstituteRevision : AppEngineUdo, ICloneable
    {
        public string U_Revision { get; set; }
        public string U_SItemCode { get; set; }
        public string U_SRevision { get; set; }
        /// <summary>
        /// Nullable flag; this class does not ensure that only one revision row is marked default.
        /// </summary>
        public YesNoType? U_IsDefault { get; set; }
        public DateTime? U_ValidFrom { get; set; }
        public DateTime? U_ValidTo { get; set; }
        public double? U_Ratio { get; set; }
        /// <summary>
        /// Three independent nullable flags; each may be null or any YesNoType value on its own.
        /// </summary>
        public YesNoType? U_RplItm { get; set; }
        public YesNoType? U_RplCp { get; set; }
        public YesNoType? U_RplSc { get; set; }
        public string U_Remarks { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return (SubstituteRevision)base.MemberwiseClone();
        }

        public new SubstituteRevision Clone()
        {
            return (SubstituteRevision)base.MemberwiseClone();
        }

    }
}
