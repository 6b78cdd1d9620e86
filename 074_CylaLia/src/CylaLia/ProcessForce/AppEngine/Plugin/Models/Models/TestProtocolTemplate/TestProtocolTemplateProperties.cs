/*
 * One property row of a test protocol template, keyed by U_LineNum within the template's
 * Properties list. Each row holds a property code, a ConditionType expression, a numeric range,
 * validity dates, a unit, a reference code and a sequence. Its fields match TestProtocolProperties
 * except that it has no Object or U_Remarks field.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocolTemplate
{

    public class TestProtocolTemplateProperties : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public int LogInst { get; set; }

        public string U_PrpCode { get; set; }

        public ConditionType? U_Expression { get; set; }

        /// <summary>
        /// The two bounds are nullable, and no check ties their order.
        /// </summary>
        public double? U_RangeValueFrom { get; set; }

        public double? U_RangeValueTo { get; set; }

        public DateTime? U_ValidFromDate { get; set; }

        public DateTime? U_ValidToDate { get; set; }

        public string U_UnitOfMeasure { get; set; }

        public string U_RefCode { get; set; }

        public int? U_Sequence { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (TestProtocolTemplateProperties)MemberwiseClone();
        }

        public TestProtocolTemplateProperties Clone()
        {
            return (TestProtocolTemplateProperties)MemberwiseClone();
        }
    }
}
