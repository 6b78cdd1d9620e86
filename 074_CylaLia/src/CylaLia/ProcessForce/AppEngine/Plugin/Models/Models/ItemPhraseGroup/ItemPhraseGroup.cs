using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPhraseGroup
{
    /// <summary>
    /// UDO Item Phrase Group
    /// </summary>
    public class ItemPhraseGroup : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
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
        /// U_GrpCode is the one Required field; Code stays the key.
        /// </summary>
        [Required]
        public string U_GrpCode { get; set; }

        public string U_GrpName { get; set; }

        public string U_GrpDescription { get; set; }

        /// <summary>
        /// Implement IClone interface
        /// </summary>
        /// <returns></returns>
        object ICloneable.Clone()
        {
            // Shallow copy of a flat header; no collections are shared between the copy and this
            // group.
            return (ItemPhraseGroup)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns shallow copy of this instance
        /// </summary>
        /// <returns></returns>
        public ItemPhraseGroup Clone()
        {
            return (ItemPhraseGroup)this.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
