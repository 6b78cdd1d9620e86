/*
 * Defines a complaint group master record keyed by Code. It holds a group code and name, Customer,
 * Supplier and Internal fields, and remarks.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ComplaintGroup
{
    public class ComplaintGroup : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// Code and Name are read-only, so the editable identity is U_GrpCode, the one Required
        /// field.
        /// </summary>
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
        [Required]
        public string U_GrpCode { get; set; }
        public string U_GrpName { get; set; }
        /// <summary>
        /// Customer, Supplier and Internal are strings, not bools. Their accepted values are not
        /// constrained by this class.
        /// </summary>
        public string U_Customer { get; set; }
        public string U_Supplier { get; set; }
        public string U_Internal { get; set; }
        public string U_Remarks { get; set; }

        object ICloneable.Clone()
        {
            return (ComplaintGroup)this.MemberwiseClone();
        }
        public new ComplaintGroup Clone()
        {
            return (ComplaintGroup)this.MemberwiseClone();
        }
    }

}
