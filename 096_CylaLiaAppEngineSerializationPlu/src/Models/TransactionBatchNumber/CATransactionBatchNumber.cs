/*
 * Batch number record for the CA side. Its columns match TransactionBatchNumber except for the
 * added U_CABaseDocEntry and the Code key, which here is not marked read-only. It offers a typed
 * shallow clone.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber
{
    public class CATransactionBatchNumber : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// Only ReadOnly is absent here; the TransactionBatchNumber key carries both Key and
        /// ReadOnly.
        /// </summary>
        [Key]
        public string Code { get; set; }
        public string U_ItemCode { get; set; }
        public int? U_SysNumber { get; set; }
        public DateTime? U_VndDate { get; set; }
        public DateTime? U_ExpiryDate { get; set; }
        /// <summary>
        /// Expiry date and time are two separate nullable DateTime values, so a consumer that needs
        /// a single moment must combine them.
        /// </summary>
        public DateTime? U_ExpiryTime { get; set; }
        public DateTime? U_ConsDate { get; set; }
        public DateTime? U_LstInDate { get; set; }
        public DateTime? U_InDate { get; set; }
        public DateTime? U_NxtInDate { get; set; }
        public DateTime? U_WExDate { get; set; }
        public DateTime? U_WCoDate { get; set; }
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
        /// Nullable link field that exists only on the CA record; TransactionBatchNumber has no
        /// counterpart.
        /// </summary>
        public int? U_CABaseDocEntry { get; set; }
        /// <summary>
        /// A non-nullable int that defaults to 0 when unset, and marked read-only for
        /// component-model consumers.
        /// </summary>
        [ReadOnly(true)]
        public int DSNumOfRelatedSN { get; set; }
        /// <summary>
        /// Marked read-only for component-model consumers, though the setter stays public to code.
        /// </summary>
        [ReadOnly(true)]
        public string U_AncestorsSignature { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// The fields are strings and value types only, so this shallow copy is fully independent
        /// of the source.
        /// </summary>
        public CATransactionBatchNumber Clone()
        {
            return (CATransactionBatchNumber)this.MemberwiseClone();
        }
    }
}
