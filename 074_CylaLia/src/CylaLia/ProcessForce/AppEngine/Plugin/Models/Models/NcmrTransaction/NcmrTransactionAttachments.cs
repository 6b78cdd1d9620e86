/*
 * Holds one attachment line of an NCMR transaction: a read-only LogInst, the U_Path, U_FullPath
 * and U_FileName strings and a nullable attachment date. It is keyed by the read-only U_LineNum,
 * and Clone copies it shallowly.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.NcmrTransaction
{
    public class NcmrTransactionAttachments : AppEngineUdo, ICloneable
    {

        [ReadOnly(true)]
        public int LogInst { get; set; }
        public string U_Path { get; set; }
        public string U_FullPath { get; set; }
        public string U_FileName { get; set; }
        public DateTime? U_AttDate { get; set; }
        /// <summary>
        /// As a non-nullable int, the key reads 0 until a line number is filled in.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return (NcmrTransactionAttachments)this.MemberwiseClone();
        }

        public NcmrTransactionAttachments Clone()
        {
            return (NcmrTransactionAttachments)this.MemberwiseClone();
        }

    }
}
