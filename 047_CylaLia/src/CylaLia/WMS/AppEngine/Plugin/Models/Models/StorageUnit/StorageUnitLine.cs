/*
 * Holds one content line of a storage unit: an item, its quantity, and the U_ManageType,
 * U_SnOrBtnAbs and U_DistNumber fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.WMS.AppEngine.Plugin.Models.Models.StorageUnit
{
    public class StorageUnitLine : AppEngineUdo, ICloneable
    {
        public string U_ItemCode { get; set; }
        public double? U_Quantity { get; set; }
        public string U_ManageType { get; set; }
        public int? U_SnOrBtnAbs { get; set; }
        public string U_Remarks { get; set; }
        public string U_ItemType { get; set; }
        public string U_DistNumber { get; set; }
        /// <summary>
        /// The key U_LineNum is nullable, unlike the int keys of the counting child rows, so a line
        /// can exist before it has a number.
        /// </summary>
        [Key]
        public int? U_LineNum { get; set; }
        public int? U_DraftLineNum { get; set; }

        object ICloneable.Clone()
        {
            return (StorageUnitLine)this.MemberwiseClone();
        }
        public StorageUnitLine Clone() { return (StorageUnitLine)this.MemberwiseClone(); }
    }
}
