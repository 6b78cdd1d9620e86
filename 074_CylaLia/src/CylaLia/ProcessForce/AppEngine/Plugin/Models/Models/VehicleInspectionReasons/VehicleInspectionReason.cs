/*
 * Models a vehicle inspection reason keyed by Code, holding a required reason code and name, an
 * optional group code, and one string field per inspection check, with read-only system fields.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.VehicleInspectionReasons
{
    public class VehicleInspectionReason : AppEngineUdo, ICloneable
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

        public string U_PFVersion { get; set; }

        public string U_PFDBVersion { get; set; }

        [Required]
        public string U_RsnCode { get; set; }

        public string U_RsnName { get; set; }

        /// <summary>
        /// Bears the same name as VehicleInspectionGroup.U_VGrpCode; nothing in this class ties the
        /// value to an existing group.
        /// </summary>
        public string U_VGrpCode { get; set; }

        /// <summary>
        /// These per-check fields follow the checks on VehicleInspection, but they are plain
        /// strings rather than YesNoType, and chemical spills is named U_ChSpills here against
        /// U_ChemSp there.
        /// </summary>
        public string U_ChSpills { get; set; }

        public string U_Rubbish { get; set; }

        public string U_SpProd { get; set; }

        public string U_OdorInsp { get; set; }

        public string U_PestInsp { get; set; }

        public string U_PgInsp { get; set; }

        public string U_Temp { get; set; }

        public string U_Remarks { get; set; }

        Object ICloneable.Clone()
        {
            return (VehicleInspectionReason)this.MemberwiseClone();
        }

        public VehicleInspectionReason Clone()
        {
            return (VehicleInspectionReason)this.MemberwiseClone();
        }
    }
}
