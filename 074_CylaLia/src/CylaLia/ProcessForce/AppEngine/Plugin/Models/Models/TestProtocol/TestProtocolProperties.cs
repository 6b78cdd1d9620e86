/*
 * One property row of a test protocol, keyed by U_LineNum within the protocol's Properties list.
 * Each row pairs a property code with a ConditionType expression, a numeric range, a validity
 * window, a unit of measure, a reference code and a sequence.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol
{
    public class TestProtocolProperties : AppEngineUdo, ICloneable
    {

        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        public string U_PrpCode { get; set; }

        public ConditionType? U_Expression { get; set; }

        /// <summary>
        /// The two bounds are independent nullable doubles, and this class sets no rule on which
        /// must be present or on their order.
        /// </summary>
        public double? U_RangeValueFrom { get; set; }

        public double? U_RangeValueTo { get; set; }

        public DateTime? U_ValidFromDate { get; set; }

        public DateTime? U_ValidToDate { get; set; }

        public string U_UnitOfMeasure { get; set; }

        public string U_RefCode { get; set; }

        public string U_Remarks { get; set; }

        public int? U_Sequence { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }


        object ICloneable.Clone()
        {
            return (TestProtocolProperties)MemberwiseClone();
        }

        public TestProtocolProperties Clone()
        {
            return (TestProtocolProperties)MemberwiseClone();
        }
    }
}
