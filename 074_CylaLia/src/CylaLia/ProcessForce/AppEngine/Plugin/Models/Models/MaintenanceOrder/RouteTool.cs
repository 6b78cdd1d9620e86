/*
 * Models one tool line of a route order: item and revision codes, serial and equipment references,
 * quantity with unit, warehouse, issue type, hours, a duration and a safety flag. U_LineNum is the
 * key. Clone returns a shallow MemberwiseClone copy typed as RouteTool, and the ICloneable form
 * returns the same kind of copy as object.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder
{
    public class RouteTool : AppEngineUdo, ICloneable
    {
        public string U_ItemCode { get; set; }

        public string U_ItemName { get; set; }

        public string U_RevisionCode { get; set; }

        public string U_MICode { get; set; }

        public string U_MIName { get; set; }

        public string U_SerialNo { get; set; }

        public string U_EquipmentCard { get; set; }

        public string U_Description { get; set; }

        public double? U_Quantity { get; set; }

        public string U_UoM { get; set; }

        public string U_WhsCode { get; set; }

        public string U_IssueType { get; set; }

        public double? U_Hours { get; set; }

        public double? U_TotalHours { get; set; }

        public string U_MO { get; set; }

        /// <summary>
        /// U_Duration is a nullable TimeSpan, while the hour fields above are plain nullable
        /// doubles.
        /// </summary>
        public TimeSpan? U_Duration { get; set; }

        public YesNoType? U_Safety { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        public RouteTool Clone()
        {
            return (RouteTool)MemberwiseClone();
        }
    }
}
