/*
 * Describes a routing by its code, a roll-up default flag and an ordered list of operations, and
 * can copy itself so the copy's list changes independently.
 */
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;

[assembly:Log(AttributeExclude = true)]

namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    [Log(AttributeTargetTypes = "CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data.Routing", AttributeTargetMembers = "regex:.*", ProfileName = "detailed")]
    class Routing
    {
        public string RoutingCode { get; set; }
        public bool IsRollUpDefault { get; set; }
        public List<Operation> Operations { get; set; }
        /// <summary>
        /// Operations starts as an empty list rather than null, so it can be iterated and added to
        /// at once, as Clone does.
        /// </summary>
        public Routing()
        {
            RoutingCode = "";
            IsRollUpDefault = false;
            Operations = new List<Operation>();
        }

        /// <summary>
        /// Fills a new list with each operation's own Clone in the same order, so adding or
        /// removing operations on the copy leaves the source list unchanged.
        /// </summary>
        internal Routing Clone()
        {
            Routing newInstance = new Routing();
            newInstance.RoutingCode = RoutingCode;
            newInstance.IsRollUpDefault = IsRollUpDefault;

            foreach (Operation operation in Operations)
            {
                newInstance.Operations.Add(operation.Clone());
            }

            return newInstance;
        }
    }
}
