/*
 * Defines a complaint reason master record keyed by Code. It carries its own reason code and name,
 * Customer, Supplier and Internal fields, and a U_GrpCode that names a complaint group by value.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ComplaintReason
{
    public class ComplaintReason : AppEngineUdo, ICloneable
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
        public string U_PFVersion { get; set; }
        public string U_PFDBVersion { get; set; }
        /// <summary>
        /// No field here is Required, unlike ComplaintGroup. A reason can therefore pass validation
        /// with U_RsnCode or U_GrpCode left empty.
        /// </summary>
        public string U_RsnCode { get; set; }
        public string U_RsnName { get; set; }
        public string U_GrpCode { get; set; }
        public string U_Customer { get; set; }
        public string U_Supplier { get; set; }
        public string U_Internal { get; set; }
        public string U_Remarks { get; set; }

        /// <summary>
        /// This is a shallow copy, but every property is a string or an int, so the copy shares no
        /// mutable state with the original.
        /// </summary>
        object ICloneable.Clone()
        {
            return (ComplaintReason)this.MemberwiseClone();
        }
        public new ComplaintReason Clone()
        {
            return (ComplaintReason)this.MemberwiseClone();
        }
    }

}
