/*
 * Holds one defect line of an NCMR transaction: a nullable U_NcmrNo, the U_DefCode string and a
 * read-only U_LineNum key. Clone returns a shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.NcmrTransaction
{
    public class NcmrTransactionDefects : AppEngineUdo, ICloneable
    {

        /// <summary>
        /// U_NcmrNo is int?, so a line may leave it null.
        /// </summary>
        public int? U_NcmrNo { get; set; }
        public string U_DefCode { get; set; }
        /// <summary>
        /// The read-only int key reads 0 on a new line.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return (NcmrTransactionDefects)this.MemberwiseClone();
        }

        public NcmrTransactionDefects Clone()
        {
            return (NcmrTransactionDefects)this.MemberwiseClone();
        }

    }
}
