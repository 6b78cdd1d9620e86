using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LabourGroup
{
    /// <summary>
    /// UDO Labour Group
    /// </summary>
    public class LabourGroup : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {
        #region Public

        #region Properties

        /// <summary>
        /// Code
        /// </summary>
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
        /// PF Version
        /// </summary>
        public string U_PFVersion { get; set; }

        /// <summary>
        /// PF Db Version
        /// </summary>
        public string U_PFDBVersion { get; set; }

        /// <summary>
        /// Grp Type
        /// </summary>
        public string U_GrpType { get; set; }
        /// <summary>
        /// Implement IClone interface
        /// </summary>
        /// <returns></returns>
        object ICloneable.Clone()
        {
            // Shallow copy of a header with only string and int fields; nothing mutable is shared
            // between copy and source.
            return (LabourGroup)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns shallow copy of this instance
        /// </summary>
        /// <returns></returns>
        public LabourGroup Clone()
        {
            // Code, the key, is copied unchanged, so saving the copy as a new group needs a new
            // Code first.
            return (LabourGroup)this.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
