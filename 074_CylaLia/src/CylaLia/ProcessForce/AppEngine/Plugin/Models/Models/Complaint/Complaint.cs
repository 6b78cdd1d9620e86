/*
 * Models a complaint document: a header keyed by the integer DocEntry, plus four child collections
 * for reasons, batches, serial numbers and attachments. The child lists carry [Contained], so the
 * OData model treats each line type as owned by its complaint and reached through it, not as a
 * separate entity set. Fields marked ReadOnly are system-maintained header values. The U_ fields
 * hold the complaint's own data. Clone copies only the header object, and the copy shares the
 * child lists with the original.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DownTime;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Complaint
{
    public class Complaint : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// The key is DocEntry rather than DocNum, so lookups by key use the internal entry number.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int DocEntry { get; set; }
        [ReadOnly(true)]
        public int DocNum { get; set; }
        [ReadOnly(true)]
        public int Period { get; set; }
        [ReadOnly(true)]
        public int Instance { get; set; }
        public Int32? Series { get; set; }
        [ReadOnly(true)]
        public string Object { get; set; }
        [ReadOnly(true)]
        public int LogInst { get; set; }
        [ReadOnly(true)]
        public int UserSign { get; set; }
        [ReadOnly(true)]
        public string Status { get; set; }
        public string U_PFVersion { get; set; }
        public string U_PFDBVersion { get; set; }
        /// <summary>
        /// Nullable ints, doubles and dates let a value be absent instead of defaulting to zero or
        /// DateTime.MinValue.
        /// </summary>
        public int? U_ComplaintNo { get; set; }
        public string U_ComplaintType { get; set; }
        public string U_BpCode { get; set; }
        public int? U_BpContactCode { get; set; }
        public string U_WhsCode { get; set; }
        public string U_PrjCode { get; set; }
        /// <summary>
        /// U_Status and U_Created are the only header fields marked Required.
        /// </summary>
        [Required]
        public string U_Status { get; set; }
        [Required]
        public DateTime U_Created { get; set; }
        public DateTime? U_Started { get; set; }
        public DateTime? U_OnHold { get; set; }
        public DateTime? U_Closed { get; set; }
        public string U_ItemCode { get; set; }
        public string U_RevCode { get; set; }
        public string U_TransType { get; set; }
        public string U_DocNo { get; set; }
        public string U_TransRemarks { get; set; }
        public double? U_Quantity { get; set; }
        public DateTime? U_Request { get; set; }
        public DateTime? U_Delivery { get; set; }
        public DateTime? U_Received { get; set; }
        public DateTime? U_Inspection { get; set; }
        public string U_ActionWhsCode { get; set; }
        public string U_QualityTest { get; set; }
        public string U_QcTest { get; set; }
        public string U_ProdRecall { get; set; }
        public string U_ActionRemarks { get; set; }
        public string U_Notes { get; set; }
        public int? U_Originator { get; set; }
        public int? U_Owner { get; set; }
        public string U_OwnerNam { get; set; }
        public string U_ConPerNam { get; set; }
        public string U_OriginNam { get; set; }
        public string U_Footer { get; set; }
        public string U_Header { get; set; }

        [Contained]
        public List<ComplaintReasons> Reasons { get; set; }
        [Contained]
        public List<ComplaintBatches> Batches { get; set; }
        [Contained]
        public List<ComplaintSerialNumbers> SerialNumbers { get; set; }
        [Contained]
        public List<ComplaintAttachments> Attachments { get; set; }
        object ICloneable.Clone()
        {
            return (Complaint)this.MemberwiseClone();
        }
        /// <summary>
        /// MemberwiseClone makes a shallow copy. Reasons, Batches, SerialNumbers and Attachments
        /// still point at the same List instances, so adding or removing a line through the copy
        /// also changes the original.
        /// </summary>
        public new Complaint Clone()
        {
            return (Complaint)this.MemberwiseClone();
        }
    }

}
