using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlateGroup
{
    /// <summary>
    /// UDO LPL Group
    /// </summary>
    public class LicencePlateGroup : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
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
        /// Lpl Group Code
        /// </summary>
        [Required]
        public string U_LplGrpCode { get; set; }

        /// <summary>
        /// Lpl Group Name
        /// </summary>
        public string U_LplGrpName { get; set; }

        /// <summary>
        /// Implement IClone interface
        /// </summary>
        /// <returns></returns>
        object ICloneable.Clone()
        {
            // Shallow copy; every field is a string or an int, so no object is shared. Code, the
            // key, is copied, so the clone names the same group.
            return (LicencePlateGroup)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns shallow copy of this instance
        /// </summary>
        /// <returns></returns>
        public LicencePlateGroup Clone()
        {
            // U_LplGrpCode is marked Required; the copy carries its value, so a copy of a valid
            // group still meets that rule.
            return (LicencePlateGroup)this.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
