/*
 * A route tool row: item and MI identifiers, serial number, description, hour and quantity figures
 * and an MO reference, keyed by U_LineNum.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule
{
    public class RouteTool : AppEngineUdo, ICloneable
    {
        public int? U_TemplateLineNo { get; set; }
        public string U_ItemCode { get; set; }
        public string U_ItemName { get; set; }
        public string U_MICode { get; set; }
        public string U_MIName { get; set; }
        public string U_SerialNo { get; set; }
        public string U_Description { get; set; }
        /// <summary>
        /// U_Hours, U_Quantity and U_TotalHours are separate nullable doubles; nothing in this
        /// class computes one from the others, so each must be set on its own.
        /// </summary>
        public double? U_Hours { get; set; }
        public double? U_Quantity { get; set; }
        public double? U_TotalHours { get; set; }
        public string U_MO { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (RouteTool)base.MemberwiseClone();
        }

        public new RouteTool Clone()
        {
            return (RouteTool)base.MemberwiseClone();
        }

    }
}
