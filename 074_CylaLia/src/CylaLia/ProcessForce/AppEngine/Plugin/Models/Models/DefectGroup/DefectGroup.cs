/*
 * Defines a defect group master record keyed by the read-only Code. It holds a Required group
 * code, a name and remarks. Defect holds a field of the same name, U_DefGrpCode.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DefectGroup
{
    public class DefectGroup : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        [Key]
        public string Code { get; set; }
        [ReadOnly(true)]
        public string Name { get; set; }
        [ReadOnly(true)]
        public int DocEntry { get; set; }
        [ReadOnly(true)]
        public string Object { get; set; }
        [ReadOnly(true)]
        public int LogInst { get; set; }
        [ReadOnly(true)]
        public int UserSign { get; set; }
        /// <summary>
        /// Code and Name are read-only, so U_DefGrpCode is the editable identifier and must be
        /// supplied.
        /// </summary>
        [Required]
        public string U_DefGrpCode { get; set; }
        public string U_DefGrpName { get; set; }
        public string U_DefGrpRemarks { get; set; }

        object ICloneable.Clone()
        {
            return (DefectGroup)this.MemberwiseClone();
        }
        public new DefectGroup Clone()
        {
            return (DefectGroup)this.MemberwiseClone();
        }
    }

}
