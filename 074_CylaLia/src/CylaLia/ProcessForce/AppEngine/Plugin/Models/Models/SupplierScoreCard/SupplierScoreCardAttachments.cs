/*
 * An attachment row of a supplier score card, keyed by U_LineNum, storing a path, full path, file
 * name and attachment date next to system fields marked read-only.
 */
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SupplierScoreCard
{
    public class SupplierScoreCardAttachments : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public int DocEntry { get; set; }
        [ReadOnly(true)]
        public string Object { get; set; }
        [ReadOnly(true)]
        public int LogInst { get; set; }
        public string U_Path { get; set; }
        public string U_FullPath { get; set; }
        public string U_FileName { get; set; }
        /// <summary>
        /// Nullable DateTime, so a row without a date keeps null.
        /// </summary>
        public DateTime? U_AttDate { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (SupplierScoreCardAttachments)base.MemberwiseClone();
        }

        /// <summary>
        /// Returns a member-wise copy typed as this row class.
        /// </summary>
        public new SupplierScoreCardAttachments Clone()
        {
            return (SupplierScoreCardAttachments)base.MemberwiseClone();
        }

    }
}
