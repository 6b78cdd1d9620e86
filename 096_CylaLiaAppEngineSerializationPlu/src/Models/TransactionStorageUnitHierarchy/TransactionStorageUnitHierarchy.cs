/*
 * Storage unit hierarchy record that links an SSCC to its parent and source SSCC within a numbered
 * layer, with direction, confirmation, maximum pack size, three nullable flags and a description.
 * It offers a typed shallow clone.
 */
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy
{
    public class TransactionStorageUnitHierarchy : AppEngineUdo, ICloneable
    {
        [ReadOnly(true), Key]
        public string Code { get; set; }
        public string U_Code { get; set; }
        public string U_SSCC { get; set; }
        /// <summary>
        /// Parent and source are kept as SSCC strings, so the tree is rebuilt by matching values
        /// rather than by object references.
        /// </summary>
        public string U_ParentSSCC { get; set; }
        public string U_SourceSSCC { get; set; }
        public int? U_BaseEntry { get; set; }
        public string U_Direction { get; set; }
        public int? U_LayerId { get; set; }
        /// <summary>
        /// Exists only on this record; the CA variant has U_CABaseDocEntry instead.
        /// </summary>
        public string U_BaseParentCode { get; set; }
        public string U_LayerStatus { get; set; }
        public string U_Confirm { get; set; }
        public double? U_MaxPackSize { get; set; }
        /// <summary>
        /// Nullable flags, so an unset flag can be told apart from false.
        /// </summary>
        public bool? Reuse { get; set; }
        public bool? IsParentSU { get; set; }
        public bool? DoUpdate { get; set; }
        public string Description { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Every member is a string or a nullable value type, so this shallow copy is independent
        /// of the source.
        /// </summary>
        public TransactionStorageUnitHierarchy Clone()
        {
            return (TransactionStorageUnitHierarchy)this.MemberwiseClone();
        }
    }
}
