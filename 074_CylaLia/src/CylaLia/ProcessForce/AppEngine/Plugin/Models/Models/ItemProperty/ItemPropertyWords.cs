using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemProperty
{
    /// <summary>
    /// UDO Item Property Words
    /// </summary>
    public class ItemPropertyWords : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {
        #region Public

        #region Properties

        /// <summary>
        /// WordCode
        /// </summary>
        public string U_WordCode { get; set; }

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
            // Shallow copy of a single word line; its string and int fields need no deeper copy.
            // U_LineNum, the key, is kept.
            return (ItemPropertyWords)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns shallow copy of this instance
        /// </summary>
        /// <returns></returns>
        public ItemPropertyWords Clone()
        {
            // The typed overload returns the same copy as the ICloneable member.
            return (ItemPropertyWords)this.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
