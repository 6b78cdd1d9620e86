/*
 * Models one material line of a template, keyed by U_LineNum, with item, revision, serial,
 * equipment, quantity, unit, warehouse, issue type, hours and safety fields. The name, serial,
 * equipment and unit fields carry ReadOnlyAttribute, which labels them in metadata but leaves
 * their setters open to C# code. Clone makes a shallow MemberwiseClone copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate
{
    public class Material : AppEngineUdo, ICloneable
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

        [ReadOnly(true)]
        public string U_EquipmentCard { get; set; }

        /// <summary>
        /// Quantity and hour values are nullable doubles, so null means not given rather than zero.
        /// </summary>
        public double? U_Quantity { get; set; }

        [ReadOnly(true)]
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

        public Material Clone()
        {
            return (Material)MemberwiseClone();
        }
    }
}
