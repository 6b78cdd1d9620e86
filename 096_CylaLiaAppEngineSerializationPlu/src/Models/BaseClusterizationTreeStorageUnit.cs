/*
 * Recursive node of the base tree. Each storage unit carries its own identity and layer fields
 * plus child units and serial numbers, so a whole pallet hierarchy nests inside one object graph.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Models
{
    public class BaseClusterizationTreeStorageUnit : AppEngineUdo
    {
        [Key]
        public string Code { get; set; }
        public string U_SSCC { get; set; }
        public string U_ParentSSCC { get; set; }
        public int? U_BaseEntry { get; set; }
        public string U_Direction { get; set; }
        public int? U_LayerId { get; set; }
        public string U_LayerStatus { get; set; }
        public string U_Confirm { get; set; }
        public double? U_MaxPackSize { get; set; }
        /// <summary>
        /// These three flags are nullable, so an unset value stays distinct from an explicit false.
        /// </summary>
        public bool? Reuse { get; set; }
        public bool? IsParentSU { get; set; }
        public bool? DoUpdate { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Same type as the enclosing class, which lets the tree nest to any depth; a leaf may have
        /// a null or empty list.
        /// </summary>
        public List<BaseClusterizationTreeStorageUnit> StorageUnits { get; set; }
        public List<TransactionSerialNumber.TransactionSerialNumber> SerialNumbers { get; set; }
    }
}
