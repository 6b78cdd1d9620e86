/*
 * One attachment line of a batch record, holding file path and name, date, business partner, and
 * certificate number and date. It is keyed by U_LineNum, and Clone returns a shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.AdditionalBatchDetails
{
    public class AdditionalBatchDetailsAttachments : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// Code is marked read-only but is not the key here, so attachment lines are told apart by
        /// U_LineNum.
        /// </summary>
        [ReadOnly(true)]
        public string Code { get; set; }

        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        public string U_FullPath { get; set; }

        public string U_AttPath { get; set; }

        public string U_AttFileName { get; set; }

        public DateTime? U_AttDate { get; set; }

        public string U_BPCode { get; set; }

        public string U_BPName { get; set; }

        public string U_CertificateNo { get; set; }

        public DateTime? U_CertificateDate { get; set; }

        /// <summary>
        /// The line number is both the key and marked not editable.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (AdditionalBatchDetailsAttachments)MemberwiseClone();
        }

        public AdditionalBatchDetailsAttachments Clone()
        {
            return (AdditionalBatchDetailsAttachments)MemberwiseClone();
        }
    }
}
