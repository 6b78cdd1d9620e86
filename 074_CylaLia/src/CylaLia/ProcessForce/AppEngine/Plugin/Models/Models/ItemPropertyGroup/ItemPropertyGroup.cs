using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPropertyGroup
{
    /// <summary>
    /// UDO Item Property Group
    /// </summary>
    public class ItemPropertyGroup : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {
        #region Public

        #region Properties

        /// <summary>
        /// Code
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public string Code { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [ReadOnly(true)]
        public string Name { get; set; }

        /// <summary>
        /// DocEntry
        /// </summary>
        [ReadOnly(true)]
        public int DocEntry { get; set; }

        /// <summary>
        /// Object
        /// </summary>
        [ReadOnly(true)]
        public string Object { get; set; }

        /// <summary>
        /// Log Instance
        /// </summary>
        [ReadOnly(true)]
        public int LogInst { get; set; }

        /// <summary>
        /// User Sign
        /// </summary>
        [ReadOnly(true)]
        public int UserSign { get; set; }


        /// <summary>
        /// The one field DataAnnotations checks on this header.
        /// </summary>
        [Required]
        public string U_GrpCode { get; set; }

        public string U_GrpName { get; set; }

        public string U_GrpDescription { get; set; }

        /// <summary>
        /// Subgroup lines
        /// </summary>
        [ContainedAttribute]
        public List<ItemPropertyGroupSubgroups> Subgroups { get; set; }

        /// <summary>
        /// Implement IClone interface
        /// </summary>
        /// <returns></returns>
        object ICloneable.Clone()
        {
            // Shallow copy: Subgroups is shared by reference, so the clone and this group see the
            // same subgroup lines.
            return (ItemPropertyGroup)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns shallow copy of this instance
        /// </summary>
        /// <returns></returns>
        public ItemPropertyGroup Clone()
        {
            // Clone each subgroup into a new list when a copy must be edited apart from this
            // group.
            return (ItemPropertyGroup)this.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
