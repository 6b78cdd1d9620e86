/*
 * A material row of a schedule with item, revision, name, quantity, unit, warehouse and issue-type
 * fields, keyed by U_LineNum.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule
{
    public class Material : AppEngineUdo, ICloneable
    {
        public string U_ItemCode { get; set; }
        public string U_RevisionCode { get; set; }
        public string U_ItemName { get; set; }
        /// <summary>
        /// Nullable, so an absent quantity stays null rather than reading as 0.
        /// </summary>
        public double? U_Quantity { get; set; }
        public string U_UoM { get; set; }
        public string U_WhsCode { get; set; }
        public string U_IssueType { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (Material)base.MemberwiseClone();
        }

        /// <summary>
        /// Returns a member-wise copy typed as Material; the explicit ICloneable form above returns
        /// the same kind of copy as object.
        /// </summary>
        public new Material Clone()
        {
            return (Material)base.MemberwiseClone();
        }

    }
}
