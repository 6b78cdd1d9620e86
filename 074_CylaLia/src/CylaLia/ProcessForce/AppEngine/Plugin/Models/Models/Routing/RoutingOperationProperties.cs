/*
 * Describes one property condition on a routing operation line. The condition type and two
 * nullable numbers make up the condition, and null means no value was supplied. The key is
 * U_LineNum, while Code stays a read-only non-key field. Clone's shallow copy is fully independent
 * because every field is a string, an int or a nullable value.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
    public class RoutingOperationProperties : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string Code { get; set; }

        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        public string U_PrpCode { get; set; }

        public ConditionType? U_PrpConType { get; set; }

        public double? U_PrpConValue { get; set; }

        public double? U_PrpConValueTo { get; set; }

        public string U_UnitOfMeasure { get; set; }

        public string U_WordCode { get; set; }

        public string U_Remarks { get; set; }

        /// <summary>
        /// The key is the line number, not Code; marking it read-only flags it as not editable to
        /// consumers that honour the attribute.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (RoutingOperationProperties)this.MemberwiseClone();
        }

        public RoutingOperationProperties Clone()
        {
            return (RoutingOperationProperties)this.MemberwiseClone();
        }
    }
}
