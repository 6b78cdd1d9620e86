/*
 * Names a routing, marks whether it is the roll-up default and holds its resources. Recalculate
 * walks those resources to rescale their pieces-per times.
 */
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.Data
{
    internal class SimpleRouting
    {
        public string RoutingCode { get; set; }

        public bool IsRollUpDefault { get; set; }

        public List<SimpleResource> Resources { get; set; }

        public SimpleRouting(string routingCode, bool isRollUpDefault)
        {
            RoutingCode = routingCode;
            IsRollUpDefault = isRollUpDefault;
            this.Resources = new List<SimpleResource>();
        }

        /// <summary>
        /// The given list object itself is stored in place of the empty one, so the caller and this
        /// routing share it, and null would replace it.
        /// </summary>
        public SimpleRouting(string routingCode, bool isRollUpDefault, List<SimpleResource> resources) : this(routingCode, isRollUpDefault)
        {
            this.Resources = resources;
        }
    }
}
