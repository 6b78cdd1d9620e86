/*
 * Models one NCMR transaction document keyed by a read-only DocEntry. It holds read-only document
 * fields, and editable version strings, U_NcmrNo, U_QcTestNo, U_NcmrCrtCode and a status string.
 * Four nullable timestamps, remarks, action and note texts, and contained Defects, Reasons and
 * Attachments lists complete it. Clone returns a shallow copy, so the three lists are shared with
 * the original.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.NcmrTransaction
{
    public class NcmrTransaction : AppEngineUdo, ICloneable
    {


        [ReadOnly(true)]
        [Key]
        public int DocEntry { get; set; }
        [ReadOnly(true)]
        public int DocNum { get; set; }
        [ReadOnly(true)]
        public int Period { get; set; }
        [ReadOnly(true)]
        public int Instance { get; set; }
        public int? Series { get; set; }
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
        public int? U_NcmrNo { get; set; }
        public int? U_QcTestNo { get; set; }
        public string U_NcmrCrtCode { get; set; }
        /// <summary>
        /// U_Status is a free string here, separate from the read-only Status above.
        /// </summary>
        public string U_Status { get; set; }
        /// <summary>
        /// The created, started, on-hold and closed moments are each a single DateTime?, null when
        /// not set.
        /// </summary>
        public DateTime? U_Created { get; set; }
        public DateTime? U_Started { get; set; }
        public DateTime? U_OnHold { get; set; }
        public DateTime? U_Closed { get; set; }
        public string U_Remarks { get; set; }
        public string U_CorrAction { get; set; }
        public string U_ContAction { get; set; }
        public string U_RecAction { get; set; }
        public string U_PurItems { get; set; }
        public string U_ManItems { get; set; }
        public string U_Notes { get; set; }

        /// <summary>
        /// Each [Contained] list is an OData containment navigation addressed through this
        /// transaction; the lists are null until assigned.
        /// </summary>
        [Contained]
        public List<NcmrTransactionDefects> Defects { get; set; }

        [Contained]
        public List<NcmrTransactionReasons> Reasons { get; set; }
        [Contained]
        public List<NcmrTransactionAttachments> Attachments { get; set; }
        object ICloneable.Clone()
        {
            return (NcmrTransaction)this.MemberwiseClone();
        }

        public NcmrTransaction Clone()
        {
            return (NcmrTransaction)this.MemberwiseClone();
        }




    }
}
