/*
 * A schedule tool line that names an item and an MI by code and name, along with a serial number,
 * description and an MO string. Hours, quantity and total hours are separate double? fields, and
 * nothing in the class derives the total from the other two. It is keyed by U_LineNum.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule
{
    using System;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;

    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    using System.ComponentModel.DataAnnotations.Schema;

    public class Tool : AppEngineUdo, ICloneable
    {
        public string U_ItemCode { get; set; }

        public string U_ItemName { get; set; }

        public string U_MICode { get; set; }

        public string U_MIName { get; set; }

        public string U_SerialNo { get; set; }

        public string U_Description { get; set; }

        public double? U_Hours { get; set; }

        public double? U_Quantity { get; set; }

        public double? U_TotalHours { get; set; }

        public string U_MO { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (Tool)this.MemberwiseClone();
        }

        public Tool Clone()
        {
            return (Tool)this.MemberwiseClone();
        }
    }
}
