/*
 * Storage unit hierarchy record for the CA side. It links an SSCC to its parent and source SSCC
 * within a layer, carries three nullable flags, and offers a typed shallow clone.
 * ClusterizationTreeStorageUnit derives from it to add child lists.
 */
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy
{
    public class CATransactionStorageUnitHierarchy : AppEngineUdo, ICloneable
    {
        [ReadOnly(true), Key]
        public string Code { get; set; }
        public string U_Code { get; set; }
        public string U_SSCC { get; set; }
        public string U_ParentSSCC { get; set; }
        public string U_SourceSSCC { get; set; }
        public int? U_BaseEntry { get; set; }
        public string U_Direction { get; set; }
        public int? U_LayerId { get; set; }
        public string U_LayerStatus { get; set; }
        public string U_Confirm { get; set; }
        public double? U_MaxPackSize { get; set; }
        /// <summary>
        /// Nullable flags, so null, false and true are three distinct states.
        /// </summary>
        public bool? Reuse { get; set; }
        public bool? IsParentSU { get; set; }
        public bool? DoUpdate { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Exists only on the CA record; TransactionStorageUnitHierarchy has U_BaseParentCode
        /// instead.
        /// </summary>
        public int? U_CABaseDocEntry { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Shallow copy; when called on a ClusterizationTreeStorageUnit, MemberwiseClone returns
        /// that runtime type, and its child lists are shared with the source.
        /// </summary>
        public CATransactionStorageUnitHierarchy Clone()
        {
            return (CATransactionStorageUnitHierarchy)this.MemberwiseClone();
        }
    }
}
