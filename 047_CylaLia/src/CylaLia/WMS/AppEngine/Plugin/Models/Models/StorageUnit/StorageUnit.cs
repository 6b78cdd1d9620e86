/*
 * Models a storage unit record with warehouse and bin fields, weights, type, ten free attribute
 * fields and its contained content lines. U_WhsCode, U_BinCode and U_BinAbs are separate fields,
 * and no link between them is enforced here. Clone produces a shallow copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.WMS.AppEngine.Plugin.Models.Models.StorageUnit
{
    public class StorageUnit : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// Code is the entity key. U_Code is a separate field and is not marked as a key.
        /// </summary>
        [Key]
        public string Code { get; set; }
        public string U_Code { get; set; }
        public string U_WhsCode { get; set; }
        public string U_BinCode { get; set; }
        public int? U_BinAbs { get; set; }
        public string U_Status { get; set; }
        /// <summary>
        /// The weights are nullable doubles, so null stays distinct from a weight of zero.
        /// </summary>
        public double? U_GrossWgt { get; set; }
        public double? U_NetWgt { get; set; }
        public string U_Type { get; set; }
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

        [Microsoft.AspNet.OData.Builder.ContainedAttribute]
        public List<StorageUnitLine> StorageUnitLines { get; set; }

        /// <summary>
        /// The copy shares the StorageUnitLines list with the original, so a line added to one also
        /// shows in the other.
        /// </summary>
        object ICloneable.Clone()
        {
            return (StorageUnit)this.MemberwiseClone();
        }
        public StorageUnit Clone() { return (StorageUnit)this.MemberwiseClone(); }
    }
}
