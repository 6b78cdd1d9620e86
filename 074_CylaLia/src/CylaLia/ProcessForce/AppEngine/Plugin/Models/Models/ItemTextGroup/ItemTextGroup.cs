using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemTextGroup
{
    /// <summary>
    /// UDO Item Text Group
    /// </summary>
    public class ItemTextGroup : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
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
        /// Group Code
        /// </summary>
        [Required]
        public string U_GrpCode { get; set; }
       
        /// <summary>
        /// Group Name
        /// </summary>
        public string U_GrpName { get; set; }

        /// <summary>
        /// Group Description
        /// </summary>
        public string U_GrpDescription { get; set; }

        /// <summary>
        /// Implement IClone interface
        /// </summary>
        /// <returns></returns>
        object ICloneable.Clone()
        {
            // Shallow copy of a flat header with no line lists, so no shared collection arises
            // here.
            return (ItemTextGroup)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns shallow copy of this instance
        /// </summary>
        /// <returns></returns>
        public ItemTextGroup Clone()
        {
            // U_GrpCode is marked Required and its value is copied, so a copy of a valid group
            // keeps meeting that rule.
            return (ItemTextGroup)this.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
