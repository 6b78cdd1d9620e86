/*
 * Holds one item property record on the AppEngineUdo base, keyed by Code, with U_PrpCode required
 * and a list of ItemPropertyWords lines under Words. Both Clone methods make a shallow copy with
 * MemberwiseClone. Scalar and string values are copied, but the clone and the original point to
 * the same Words list, so adding or removing lines through one shows in the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemProperty
{
    /// <summary>
    /// UDO Item Property 
    /// </summary>
    public class ItemProperty : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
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
        /// Validation fails when this is null or empty, because RequiredAttribute rejects empty
        /// strings unless AllowEmptyStrings is set.
        /// </summary>
        [Required]
        public string U_PrpCode { get; set; }

        public string U_PrpName { get; set; }

        public string U_PrpDesc { get; set; }

        public string U_UoM { get; set; }

        public string U_GrpCode { get; set; }

        /// <summary>
        /// Nullable, so a record with no subgroup line keeps null here rather than zero.
        /// </summary>
        public int? U_SubGrpLineNo { get; set; }

        public string U_IsQcTesting { get; set; }

        public string U_ProdOrders { get; set; }

        public string U_ShipDoc { get; set; }

        public string U_PickLists { get; set; }

        public string U_MSDS { get; set; }

        public string U_PurOrders { get; set; }

        public string U_Returns { get; set; }

        public string U_Other { get; set; }

        /// <summary>
        /// Word lines
        /// </summary>
        [ContainedAttribute]
        public List<ItemPropertyWords> Words { get; set; }

        /// <summary>
        /// Implement IClone interface
        /// </summary>
        /// <returns></returns>
        object ICloneable.Clone()
        {
            // Same shallow copy as the typed Clone below, returned as object for ICloneable
            // callers; the Words list reference is shared, not copied.
            return (ItemProperty)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns shallow copy of this instance
        /// </summary>
        /// <returns></returns>
        public ItemProperty Clone()
        {
            return (ItemProperty)this.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
