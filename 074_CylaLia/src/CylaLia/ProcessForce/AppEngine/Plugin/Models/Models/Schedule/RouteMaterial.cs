/*
 * A route material row: the Material fields plus U_TemplateLineNo and three material-list
 * descriptors, keyed by U_LineNum.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule
{
    public class RouteMaterial : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// Nullable int, so a row with no template line number keeps null instead of 0.
        /// </summary>
        public int? U_TemplateLineNo { get; set; }
        public string U_MaterialListCode { get; set; }
        public string U_MaterialListDesc { get; set; }
        public string U_MaterialListClass { get; set; }
        public string U_ItemCode { get; set; }
        public string U_RevisionCode { get; set; }
        public string U_ItemName { get; set; }
        public double? U_Quantity { get; set; }
        public string U_UoM { get; set; }
        public string U_WhsCode { get; set; }
        public string U_IssueType { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (RouteMaterial)base.MemberwiseClone();
        }

        /// <summary>
        /// Shallow copy: every property declared here is a value type, nullable value type or
        /// string, so the copy shares no mutable data declared in this class.
        /// </summary>
        public new RouteMaterial Clone()
        {
            return (RouteMaterial)base.MemberwiseClone();
        }

    }
}
