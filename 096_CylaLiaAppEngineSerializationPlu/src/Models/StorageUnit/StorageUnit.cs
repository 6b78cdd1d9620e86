/*
 * Storage unit record with its lines. It holds location, weight, type, parent, SSCC and ten free
 * string attributes, and offers a typed shallow copy alongside the untyped ICloneable one.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Models.StorageUnit
{
    public class StorageUnit : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }
        [ReadOnly(true)]
        public int DocEntry { get; set; }
        public string U_Code { get; set; }
        public string U_WhsCode { get; set; }
        public string U_BinCode { get; set; }
        public int? U_BinAbs { get; set; }
        public string U_Status { get; set; }
        public double? U_GrossWgt { get; set; }
        public double? U_NetWgt { get; set; }
        public string U_Type { get; set; }
        /// <summary>
        /// Parent is kept as a string reference, not an object, so the hierarchy is resolved
        /// outside this class.
        /// </summary>
        public string U_Parent { get; set; }
        public string U_SSCC { get; set; }
        public string U_Attribute1 { get; set; }
        public string U_Attribute2 { get; set; }
        public string U_Attribute3 { get; set; }
        public string U_Attribute4 { get; set; }
        public string U_Attribute5 { get; set; }
        public string U_Attribute6 { get; set; }
        public string U_Attribute7 { get; set; }
        public string U_Attribute8 { get; set; }
        public string U_Attribute9 { get; set; }
        public string U_Attribute10 { get; set; }
        public string U_Remarks { get; set; }
        public string U_BPPackageNo { get; set; }
        public string U_CardCode { get; set; }
        public List<StorageUnitLine> StorageUnitLines { get; set; }
        /// <summary>
        /// Explicit interface member, so callers holding a StorageUnit reach the typed Clone below
        /// and only ICloneable callers see this one.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// MemberwiseClone is shallow: the copy shares the same StorageUnitLines list instance, so
        /// adding or removing lines on one object changes the other. Clone the list and its lines
        /// separately when an independent copy is needed.
        /// </summary>
        public StorageUnit Clone()
        {
            return (StorageUnit)this.MemberwiseClone();
        }
    }
}
