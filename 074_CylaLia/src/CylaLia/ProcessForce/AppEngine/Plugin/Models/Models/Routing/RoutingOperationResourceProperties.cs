/*
 * Carries the same condition fields as RoutingOperationProperties but has no Code, Object or
 * LogInst, so U_LineNum is its only identifying field. MemberwiseClone gives a fully independent
 * copy here, because every field is a string, an int or a nullable value.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    public class RoutingOperationResourceProperties : AppEngineUdo, ICloneable
    {
        public string U_PrpCode { get; set; }

        public ConditionType? U_PrpConType { get; set; }

        public double? U_PrpConValue { get; set; }

        public double? U_PrpConValueTo { get; set; }

        public string U_UnitOfMeasure { get; set; }

        public string U_WordCode { get; set; }

        public string U_Remarks { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (RoutingOperationResourceProperties)this.MemberwiseClone();
        }

        public RoutingOperationResourceProperties Clone()
        {
            return (RoutingOperationResourceProperties)this.MemberwiseClone();
        }
    }
}
