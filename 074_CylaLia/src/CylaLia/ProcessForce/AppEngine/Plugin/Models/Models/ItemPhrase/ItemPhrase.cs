/*
 * Holds one item phrase record as a flat set of string fields on top of the AppEngineUdo base,
 * with Code as its key and U_PhCode as its one required field. Both Clone methods return a shallow
 * copy made by MemberwiseClone, so a clone starts with every value of the original, and later
 * changes to one object's properties do not show in the other.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPhrase
{
    /// <summary>
    /// UDO Item Phrase
    /// </summary>
    public class ItemPhrase : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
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
        /// DataAnnotations validation rejects this value when it is null or, by the attribute's
        /// default, an empty string; none of the other U_ fields here carries such a rule.
        /// </summary>
        [Required]
        public string U_PhCode { get; set; }

        public string U_PhName { get; set; }

        public string U_GrpCode { get; set; }

        public string U_ProdOrders { get; set; }

        public string U_ShipDoc { get; set; }

        public string U_PickLists { get; set; }

        public string U_MSDS { get; set; }

        public string U_PurOrders { get; set; }

        public string U_Returns { get; set; }

        public string U_Other { get; set; }

        public string U_Remarks { get; set; }

        /// <summary>
        /// Implement IClone interface
        /// </summary>
        /// <returns></returns>
        object ICloneable.Clone()
        {
            // Returns the same shallow copy as the typed Clone below, boxed as object for callers
            // that only know the ICloneable interface.
            return (ItemPhrase)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns shallow copy of this instance
        /// </summary>
        /// <returns></returns>
        public ItemPhrase Clone()
        {
            return (ItemPhrase)this.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
