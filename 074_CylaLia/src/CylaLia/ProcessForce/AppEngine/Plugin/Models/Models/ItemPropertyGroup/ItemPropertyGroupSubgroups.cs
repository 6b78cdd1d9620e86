using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPropertyGroup
{
    /// <summary>
    /// UDO Item Property Group Subgroups 
    /// </summary>
    public class ItemPropertyGroupSubgroups : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {
        #region Public

        #region Properties
        
        /// <summary>
        /// Nothing here is marked Required, so subgroup name fields may be null.
        /// </summary>
        public string U_SubGrpCode { get; set; }

        public string U_SubGrpName { get; set; }

        public string U_SubGrpDescription { get; set; }

        /// <summary>
        /// Line Number
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        /// <summary>
        /// Implement IClone interface
        /// </summary>
        /// <returns></returns>
        object ICloneable.Clone()
        {
            // Shallow copy of a flat line; U_LineNum, the key, is carried over unchanged.
            return (ItemPropertyGroupSubgroups)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns shallow copy of this instance
        /// </summary>
        /// <returns></returns>
        public ItemPropertyGroupSubgroups Clone()
        {
            return (ItemPropertyGroupSubgroups)this.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
