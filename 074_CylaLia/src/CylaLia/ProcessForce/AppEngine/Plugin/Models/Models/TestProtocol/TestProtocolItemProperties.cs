/*
 * One item property row of a test protocol, keyed by U_LineNum inside its ItemProperties list. It
 * holds a property code, a ConditionType expression, a numeric range, a validity window and a
 * sequence. It matches TestProtocolProperties except that it has no U_UnitOfMeasure and no Object
 * field.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol
{
    public class TestProtocolItemProperties : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public int LogInst { get; set; }

        public string U_PrpCode { get; set; }

        public ConditionType? U_Expression { get; set; }

        public double? U_RangeValueFrom { get; set; }

        public double? U_RangeValueTo { get; set; }

        public DateTime? U_ValidFromDate { get; set; }

        public DateTime? U_ValidToDate { get; set; }

        public string U_RefCode { get; set; }

        public string U_Remarks { get; set; }

        /// <summary>
        /// U_Sequence is nullable, so a row may have no order value, and nothing in this class
        /// sorts by it.
        /// </summary>
        public int? U_Sequence { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (TestProtocolItemProperties)MemberwiseClone();
        }

        public TestProtocolItemProperties Clone()
        {
            return (TestProtocolItemProperties)MemberwiseClone();
        }
    }
}
