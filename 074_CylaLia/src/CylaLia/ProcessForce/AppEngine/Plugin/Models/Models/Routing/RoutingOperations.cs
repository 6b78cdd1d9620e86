/*
 * Holds one operation line of a routing, keyed by U_LineNum. It has the routing and operation
 * codes, sequence and overlay settings, several yes/no flags, a relation type and three contained
 * lists: properties, resources and relations. Clone is shallow, so a copy shares all three lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing
{
    public class RoutingOperations : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// The ReadOnly attribute applies to U_RtgCode despite the blank line, because C# attaches
        /// an attribute to the next declaration.
        /// </summary>
        [ReadOnly(true)]

        public string U_RtgCode { get; set; }
        public int? U_RtgOprCode { get; set; }
        public string U_OprCode { get; set; }
        /// <summary>
        /// The sequence and overlay fields are nullable, so an operation with no sequence set holds
        /// null rather than 0.
        /// </summary>
        public int? U_OprSequence { get; set; }
        public int? U_OprOverlayId { get; set; }
        public string U_OprOverlayCode { get; set; }
        public double? U_OprOverlayQty { get; set; }
        public string U_Remarks { get; set; }
        public string U_TestProtocolNo { get; set; }
        public YesNoType? U_QCActive { get; set; }
        public YesNoType? U_Rounding { get; set; }
        public YesNoType? U_ForceExecOrder { get; set; }
        public YesNoType? U_HasRelations { get; set; }
        public OperationRelationType? U_RelationType { get; set; }
        public YesNoType? U_IgnoreYield { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        /// <summary>
        /// Each list is a containment navigation. Operation resources carry their own contained
        /// property list, which makes them two levels below the routing operation.
        /// </summary>
        [Contained]
        public List<RoutingOperationProperties> OperationProperties { get; set; }
        [Contained]
        public List<RoutingOperationResources> OperationResources { get; set; }
        [Contained]
        public List<RoutingOperationRelations> Relations { get; set; }

        /// <summary>
        /// A shallow copy: the three lists, and through them every nested resource line, are shared
        /// with the original.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public RoutingOperations Clone()
        {
            return (RoutingOperations)this.MemberwiseClone();
        }
    }

}
