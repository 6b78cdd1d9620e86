/*
 * Describes one item definition row of an inventory counting header: item code and bin code
 * ranges, a warehouse, U_ItmsGrpCod and flag fields held as strings.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.WMS.AppEngine.Plugin.Models.Models.Header
{
    public  class InventoryCountingItemDefinition : AppEngineUdo, ICloneable
    {
       
        public string U_ItemCodeFrom { get; set; }
        public string U_ItemCodeTo { get; set; }
        public int? U_ItmsGrpCod { get; set; }
        public string U_WhsCode { get; set; }
        public string U_BinCodeFrom { get; set; }
        public string U_BinCodeTo { get; set; }
        public string U_ExcludeWithZeroQ { get; set; }
        public string U_FreezeItem { get; set; }
        public string U_Deleted { get; set; }
        /// <summary>
        /// U_LineNum is the read-only key, and because it is a non-nullable int it holds 0 until it
        /// is set.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        /// <summary>
        /// MemberwiseClone copies each field, and every member here is a string or a value type.
        /// </summary>
        object ICloneable.Clone()
        {
            return (InventoryCountingItemDefinition)this.MemberwiseClone();
        }
        public InventoryCountingItemDefinition Clone() { return (InventoryCountingItemDefinition)this.MemberwiseClone(); }
    }
}
