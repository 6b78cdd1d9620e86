/*
 * Holds one reason line of an NCMR transaction: a read-only LogInst, a nullable U_NcmrNo, the
 * U_NcmrRsnCode string and a read-only U_LineNum key. Clone returns a shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.NcmrTransaction
{
    public class NcmrTransactionReasons : AppEngineUdo, ICloneable
    {

        [ReadOnly(true)]
        public int LogInst { get; set; }
        public int? U_NcmrNo { get; set; }
        /// <summary>
        /// [Required] makes data-annotation validation reject a line whose U_NcmrRsnCode is null,
        /// empty or whitespace only; it is the only required field here.
        /// </summary>
        [Required]
        public string U_NcmrRsnCode { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return (NcmrTransactionReasons)this.MemberwiseClone();
        }

        public NcmrTransactionReasons Clone()
        {
            return (NcmrTransactionReasons)this.MemberwiseClone();
        }

    }
}
