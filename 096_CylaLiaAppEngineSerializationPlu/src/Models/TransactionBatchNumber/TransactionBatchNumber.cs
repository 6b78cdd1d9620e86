/*
 * Batch number record with manufacturing, expiry, quality-control and origin dates and codes, plus
 * two read-only derived values. It offers a typed shallow clone through both ICloneable and a
 * strongly typed method.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber
{
    public class TransactionBatchNumber : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// Key marked read-only, unlike the CA batch record, where Code is only a Key.
        /// </summary>
        [ReadOnly(true), Key]
        public string Code { get; set; }
        public string U_ItemCode { get; set; }
        public int? U_SysNumber { get; set; }
        public DateTime? U_VndDate { get; set; }
        public DateTime? U_ExpiryDate { get; set; }
        public DateTime? U_ExpiryTime { get; set; }
        public DateTime? U_ConsDate { get; set; }
        public DateTime? U_LstInDate { get; set; }
        public DateTime? U_InDate { get; set; }
        public DateTime? U_NxtInDate { get; set; }
        public DateTime? U_WExDate { get; set; }
        public DateTime? U_WCoDate { get; set; }
        /// <summary>
        /// Base entry is a nullable int while base type is a string, so the two are checked for
        /// presence separately.
        /// </summary>
        public int? U_BaseEntry { get; set; }
        public string U_BaseType { get; set; }
        public int? U_MnfDocEntry { get; set; }
        public string U_MnfSerial { get; set; }
        public string U_SupNumber { get; set; }
        public string U_DistNumber { get; set; }
        public string U_Revision { get; set; }
        public string U_RevisionDesc { get; set; }
        public string U_Status { get; set; }
        public string U_Notes { get; set; }
        public DateTime? U_AdmDate { get; set; }
        public string U_LotNumber { get; set; }
        public string U_QCAction { get; set; }
        public string U_QCStatus{ get; set; }
        public DateTime? U_QCSDate { get; set; }
        public DateTime? U_QCADate { get; set; }
        public string U_Remarks { get; set; }
        public DateTime? U_BestBefDate { get; set; }
        public string U_Origin { get; set; }
        /// <summary>
        /// Non-nullable, so an unloaded record reports 0 rather than null; the ReadOnly attribute
        /// tells component-model consumers not to edit it.
        /// </summary>
        [ReadOnly(true)]
        public int DSNumOfRelatedSN { get; set; }
        /// <summary>
        /// The ReadOnly flag affects only consumers that honor System.ComponentModel attributes;
        /// the public setter still works from code.
        /// </summary>
        [ReadOnly(true)]
        public string U_AncestorsSignature { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Copies all columns by value; strings are immutable and nullable fields are value types,
        /// so edits to the clone never reach the source.
        /// </summary>
        public TransactionBatchNumber Clone()
        {
            return (TransactionBatchNumber)this.MemberwiseClone();
        }
    }
}
