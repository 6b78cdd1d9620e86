/*
 * Holds one routing record: read-only identity and audit fields, editable header fields and a
 * contained list of operation lines. Clone makes a shallow copy, so the copy and the original
 * share one Operations list, and adding or removing an operation on either shows up in both.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;

    public class Routing : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        [Key]
        public string Code { get; set; }

        [ReadOnly(true)]
        public string Name { get; set; }

        [ReadOnly(true)]
        public int DocEntry { get; set; }

        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        [ReadOnly(true)]
        public int UserSign { get; set; }

        public string U_RtgCode { get; set; }

        public string U_RtgName { get; set; }

        public string U_Remarks { get; set; }

        public string U_TechInstructions { get; set; }
        /// <summary>
        /// Contained marks the operations as owned by this routing in the OData model, so they are
        /// reached through the routing rather than through an entity set of their own.
        /// </summary>
        [Microsoft.AspNet.OData.Builder.Contained]
        public List<RoutingOperations> Operations { get; set; }

        object ICloneable.Clone()
        {
            return (Routing)this.MemberwiseClone();
        }

        /// <summary>
        /// This is the typed twin of the explicit ICloneable.Clone above. It makes the same
        /// MemberwiseClone copy, so callers need no cast.
        /// </summary>
        public Routing Clone()
        {
            return (Routing)this.MemberwiseClone();
        }
    }
}
