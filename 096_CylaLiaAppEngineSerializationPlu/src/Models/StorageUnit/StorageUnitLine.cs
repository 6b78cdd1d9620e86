/*
 * One content line of a storage unit, naming an item, a quantity and a serial or batch reference,
 * with a shallow typed clone.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Models.StorageUnit
{
    public class StorageUnitLine : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string Code{ get; set; }
        [ReadOnly(true)]
        public int LineId { get; set; }
        public string U_ItemCode { get; set; }
        public double? U_Quantity { get; set; }
        public string U_ManageType { get; set; }
        public int? U_SnOrBtnAbs { get; set; }
        public string U_Remarks { get; set; }
        public string U_ItemType { get; set; }
        public string U_DistNumber { get; set; }
        /// <summary>
        /// The key is the line number, not Code; both Code and LineId are marked read-only instead.
        /// </summary>
        [ReadOnly(true), Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Every field is a string or a value type, so the shallow MemberwiseClone copy can be
        /// changed without touching the original.
        /// </summary>
        public StorageUnitLine Clone()
        {
            return (StorageUnitLine)this.MemberwiseClone();
        }
    }
}
