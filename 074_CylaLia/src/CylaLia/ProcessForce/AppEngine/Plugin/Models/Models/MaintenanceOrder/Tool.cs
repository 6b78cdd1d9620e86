/*
 * Models one tool line on an order, keyed by U_LineNum, with item, serial, equipment, quantity,
 * warehouse, hours, duration and safety fields. Lookup-style fields such as U_ItemName, U_MIName,
 * U_SerialNo and U_UoM carry ReadOnlyAttribute, which marks them read-only for metadata consumers
 * while their public setters stay usable from C#. Clone returns a shallow MemberwiseClone copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder
{
    public class Tool : AppEngineUdo, ICloneable
    {
        public string U_ItemCode { get; set; }

        [ReadOnly(true)]
        public string U_ItemName { get; set; }

        public string U_RevisionCode { get; set; }

        public string U_MICode { get; set; }

        [ReadOnly(true)]
        public string U_MIName { get; set; }

        [ReadOnly(true)]
        public string U_SerialNo { get; set; }

        public string U_EquipmentCard { get; set; }

        public string U_Description { get; set; }

        public double? U_Quantity { get; set; }

        [ReadOnly(true)]
        public string U_UoM { get; set; }

        public string U_WhsCode { get; set; }

        public string U_IssueType { get; set; }

        public double? U_Hours { get; set; }

        public double? U_TotalHours { get; set; }

        public string U_MO { get; set; }

        public TimeSpan? U_Duration { get; set; }

        /// <summary>
        /// U_Safety is nullable, so a tool line can hold neither yes nor no.
        /// </summary>
        public YesNoType? U_Safety { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        public Tool Clone()
        {
            return (Tool)MemberwiseClone();
        }
    }
}
