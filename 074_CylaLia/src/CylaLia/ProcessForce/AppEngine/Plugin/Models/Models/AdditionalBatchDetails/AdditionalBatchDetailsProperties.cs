/*
 * One property line of a batch record, holding a property code, a ConditionType expression, a
 * numeric from-to range, a word code, and an actual numeric or word value, keyed by U_LineNum.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.AdditionalBatchDetails
{
    public class AdditionalBatchDetailsProperties : AppEngineUdo, ICloneable
    {
        public string U_PrpCode { get; set; }

        /// <summary>
        /// U_Expression is nullable, so an unset condition is null, since 0 matches no
        /// ConditionType member.
        /// </summary>
        public ConditionType? U_Expression { get; set; }

        public double? U_RangeValueFrom { get; set; }

        public double? U_RangeValueTo { get; set; }

        public string U_WordCode { get; set; }

        public double? U_ActualValue { get; set; }

        public string U_ActualWordValue { get; set; }

        /// <summary>
        /// Only the line number carries Key, because this line has no Code property.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (AdditionalBatchDetailsProperties)MemberwiseClone();
        }

        public AdditionalBatchDetailsProperties Clone()
        {
            return (AdditionalBatchDetailsProperties)MemberwiseClone();
        }
    }
}
