/*
 * A minimal line record made of read-only Code, Object and LogInst, a nullable int U_POprLine
 * where null means no value, and U_LineNum as its key. It holds no collections, so Clone's shallow
 * copy shares nothing mutable with the original.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;

    public class RoutingOperationRelations : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string Code { get; set; }

        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        public int? U_POprLine { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (RoutingOperationRelations)this.MemberwiseClone();
        }

        public RoutingOperationRelations Clone()
        {
            return (RoutingOperationRelations)this.MemberwiseClone();
        }
    }
}
