/*
 * A BOM configuration row of a substitute, keyed by U_LineNum: parent and BOM codes with
 * revisions, a disable flag, a validity window, a ratio and remarks.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Substitute
{
    public class SubstituteBomConfiguration : AppEngineUdo, ICloneable
    {
        public string U_ParentLineNo { get; set; }
        public string U_ParentRevCode { get; set; }
        public string U_BomCode { get; set; }
        public string U_BomRevCode { get; set; }
        public YesNoType? U_DisableSubs { get; set; }
        /// <summary>
        /// Both validity dates are nullable, and nothing here checks that U_ValidFrom is not after
        /// U_ValidTo.
        /// </summary>
        public DateTime? U_ValidFrom { get; set; }
        public DateTime? U_ValidTo { get; set; }
        /// <summary>
        /// Nullable double; an unset ratio stays null rather than 0.
        /// </summary>
        public double? U_Ratio { get; set; }
        public string U_BomRemarks { get; set; }
        public string U_Remarks { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return (SubstituteBomConfiguration)base.MemberwiseClone();
        }

        public new SubstituteBomConfiguration Clone()
        {
            return (SubstituteBomConfiguration)base.MemberwiseClone();
        }

    }
}
