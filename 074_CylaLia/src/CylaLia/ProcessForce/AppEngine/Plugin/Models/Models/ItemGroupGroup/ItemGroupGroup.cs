/*
 * Models a group record with code, name and description as a flat OData entity keyed by Code. With
 * only string and int properties, the MemberwiseClone behind Clone gives a fully independent copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemGroupGroup
{
    public class ItemGroupGroup : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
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
        /// DataAnnotations validation rejects a null, empty or whitespace-only U_GrpCode.
        /// </summary>
        [Required]
        public string U_GrpCode { get; set; }

        public string U_GrpName { get; set; }

        public string U_GrpDescription { get; set; }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public ItemGroupGroup Clone()
        {
            return (ItemGroupGroup)MemberwiseClone();
        }
    }
}
