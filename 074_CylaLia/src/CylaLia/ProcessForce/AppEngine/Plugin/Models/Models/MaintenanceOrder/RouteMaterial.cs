/*
 * Models one material line of a route order: item identity, quantity with unit, warehouse, issue
 * type, hours and a safety flag, keyed by U_LineNum. Clone returns a MemberwiseClone copy. Every
 * field is a string, a nullable value or an int, so the copy shares nothing mutable with the
 * original.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder
{
    public class RouteMaterial : AppEngineUdo, ICloneable
    {
        public string U_MaterialListCode { get; set; }

        public string U_MaterialListDesc { get; set; }

        public string U_MaterialListClass { get; set; }

        public string U_ItemCode { get; set; }

        public string U_ItemName { get; set; }

        public string U_RevisionCode { get; set; }

        public string U_MICode { get; set; }

        public string U_MIName { get; set; }

        public string U_SerialNo { get; set; }

        public string U_EquipmentCard { get; set; }

        /// <summary>
        /// Quantity and hours are nullable doubles, and null means no value rather than zero.
        /// </summary>
        public double? U_Quantity { get; set; }

        public string U_UoM { get; set; }

        public string U_WhsCode { get; set; }

        public string U_IssueType { get; set; }

        public double? U_Hours { get; set; }

        public double? U_TotalHours { get; set; }

        public YesNoType? U_Safety { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        public RouteMaterial Clone()
        {
            return (RouteMaterial)MemberwiseClone();
        }
    }
}
