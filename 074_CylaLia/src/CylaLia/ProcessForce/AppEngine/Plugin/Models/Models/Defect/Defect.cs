/*
 * Defines a defect master record keyed by the read-only Code. It holds a Required defect code, a
 * name, remarks and the code of its defect group, and returns shallow copies either typed or
 * through ICloneable.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Defect
{
    public class Defect : AppEngineUdo, ICloneable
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
        [Required]
        public string U_DefCode { get; set; }
        public string U_DefName { get; set; }
        public string U_DefRemarks { get; set; }
        /// <summary>
        /// This holds a group code by value only, and this class does not check that a matching
        /// DefectGroup exists.
        /// </summary>
        public string U_DefGrpCode { get; set; }

        object ICloneable.Clone()
        {
            return (Defect)this.MemberwiseClone();
        }
        public new Defect Clone()
        {
            return (Defect)this.MemberwiseClone();
        }
    }

}
