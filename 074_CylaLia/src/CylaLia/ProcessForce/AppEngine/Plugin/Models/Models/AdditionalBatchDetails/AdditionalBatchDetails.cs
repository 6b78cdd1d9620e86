/*
 * Per-batch details keyed by a string Code. The record holds read-only item, system-number,
 * base-document and manufacturing-document fields, many nullable dates and enum statuses, plus two
 * contained child lists of property lines and attachment lines. Clone returns a shallow copy, so
 * the copy and the original share the same Properties and Attachments lists, and a line added
 * through one also shows in the other.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.AdditionalBatchDetails
{
    public class AdditionalBatchDetails : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }

        [ReadOnly(true)]
        public string U_ItemCode { get; set; }

        [ReadOnly(true)]
        public int U_SysNumber { get; set; }

        public DateTime? U_VndDate { get; set; }

        public DateTime? U_ExpiryDate { get; set; }

        public DateTime? U_ExpiryTime { get; set; }

        public DateTime? U_ConsDate { get; set; }

        public DateTime? U_LstInDate { get; set; }

        public DateTime? U_InDate { get; set; }

        public DateTime? U_NxtInDate { get; set; }

        public DateTime? U_WExDate { get; set; }

        public DateTime? U_WCoDate { get; set; }

        [ReadOnly(true)]
        public int U_BaseEntry { get; set; }

        [ReadOnly(true)]
        public string U_BaseType { get; set; }

        [ReadOnly(true)]
        public int U_MnfDocEntry { get; set; }

        public string U_MnfSerial { get; set; }

        public string U_SupNumber { get; set; }

        [ReadOnly(true)]
        public string U_DistNumber { get; set; }

        public string U_Revision { get; set; }

        public string U_RevisionDesc { get; set; }

        /// <summary>
        /// BatchStatus is nullable, so an unset status is null, since 0 is not a BatchStatus
        /// member.
        /// </summary>
        public BatchStatus? U_Status { get; set; }

        public string U_Notes { get; set; }

        public DateTime? U_AdmDate { get; set; }

        public string U_LotNumber { get; set; }

        public QCAction? U_QCAction { get; set; }

        public QCStatus? U_QCStatus { get; set; }

        public DateTime? U_QCSDate { get; set; }

        /// <summary>
        /// Unlike the other dates, U_QCADate is not nullable, so an unset value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        [ReadOnly(true)]
        public DateTime U_QCADate { get; set; }

        public string U_Remarks { get; set; }

        public DateTime? U_BestBefDate { get; set; }

        public string U_Origin { get; set; }

        /// <summary>
        /// Contained makes these lines an OData contained navigation, addressed through the parent
        /// batch record. The list stays null until it is assigned.
        /// </summary>
        [Contained]
        public List<AdditionalBatchDetailsProperties> Properties { get; set; }

        [Contained]

        public List<AdditionalBatchDetailsAttachments> Attachments { get; set; }

        object ICloneable.Clone()
        {
            return (AdditionalBatchDetails)MemberwiseClone();
        }

        public AdditionalBatchDetails Clone()
        {
            return (AdditionalBatchDetails)MemberwiseClone();
        }
    }
}
