using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintainableItem
{
    /// <summary>
    /// UDO Maintainable Item Condition
    /// </summary>
    public class Condition : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {
        #region Public

        #region Properties

        /// <summary>
        /// Point Type
        /// </summary>
        public string U_PointType { get; set; }

        /// <summary>
        /// Point Type Description
        /// </summary>
        [ReadOnly(true)]
        public string U_PointTypeDescription { get; set; }

        /// <summary>
        /// Aspect
        /// </summary>
        public string U_Aspect { get; set; }

        /// <summary>
        /// Aspect Description
        /// </summary>
        [ReadOnly(true)]
        public string U_AspectDescription { get; set; }

        /// <summary>
        /// Condition
        /// </summary>
        public string U_Condition { get; set; }

        /// <summary>
        /// Condition Description
        /// </summary>
        [ReadOnly(true)]
        public string U_ConditionDescription { get; set; }

        /// <summary>
        /// Condition Class
        /// </summary>
        public string U_ConditionClass { get; set; }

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
            // MemberwiseClone makes a shallow copy; all fields here are strings or an int, so the
            // copy is fully independent once a field on either object is reassigned.
            return (Condition)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns shallow copy of this instance
        /// </summary>
        /// <returns></returns>
        public Condition Clone()
        {
            // U_LineNum is the key and is copied unchanged, so a clone added to the same parent
            // would carry a duplicate line key until it is renumbered.
            return (Condition)this.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
