using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Label
{
    /// <summary>
    /// UDO Label
    /// </summary>
    public class Label : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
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
        /// No DataAnnotations rule is set here, so an empty or null label code passes model
        /// validation.
        /// </summary>
        public string U_LabelCode { get; set; }

        public string U_LabelName { get; set; }

         public string U_Remarks { get; set; }

        /// <summary>
        /// Implement IClone interface
        /// </summary>
        /// <returns></returns>
        object ICloneable.Clone()
        {
            // Shallow copy; all fields are strings or ints, so the copy shares no mutable state.
            // The key Code is carried over.
            return (Label)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns shallow copy of this instance
        /// </summary>
        /// <returns></returns>
        public Label Clone()
        {
            // The typed overload gives the same copy as the ICloneable member, without the cast
            // from object.
            return (Label)this.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
