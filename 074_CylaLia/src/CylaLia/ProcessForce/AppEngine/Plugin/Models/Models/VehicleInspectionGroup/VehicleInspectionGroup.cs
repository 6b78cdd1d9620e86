/*
 * Models a vehicle inspection group as a record keyed by Code, whose system fields are read-only
 * and whose editable part is a required group code and an optional group name.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.VehicleInspectionGroup
{
    public class VehicleInspectionGroup : AppEngineUdo, ICloneable
    {
        [ReadOnlyAttribute(true)]
        [Key]
        public string Code { get; set; }

        [ReadOnlyAttribute(true)]
        public string Name { get; set; }

        [ReadOnlyAttribute(true)]
        public int DocEntry { get; set; }

        [ReadOnlyAttribute(true)]
        public string Object { get; set; }

        [ReadOnlyAttribute(true)]
        public int LogInst { get; set; }

        [ReadOnlyAttribute(true)]
        public int UserSign { get; set; }

        /// <summary>
        /// Required makes validation reject a null or empty group code. Code and Name are
        /// read-only, so U_VGrpCode and U_VGrpName are the values a caller sets.
        /// </summary>
        [Required]
        public string U_VGrpCode { get; set; }

        public string U_VGrpName { get; set; }

        Object ICloneable.Clone()
        {
            return (VehicleInspectionGroup)this.MemberwiseClone();
        }

        public VehicleInspectionGroup Clone()
        {
            return (VehicleInspectionGroup)this.MemberwiseClone();
        }
    }
}
