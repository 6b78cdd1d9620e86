/*
 * Finds the internal lead time of the warehouse named on a document line. Both public overloads
 * take the MRP manager from their argument and pass it to one shared lookup, which yields zero
 * when no warehouse matches.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Engine;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Rules
{
    [Log(AttributeTargetTypes = "CylaLia.ProcessForce.API.Tools.MRP.Rules.*", AttributeTargetMemberAttributes = MulticastAttributes.Public)]
    public class WhsIntenalLeadTimeCalculator : IInternalLeadTimeRule
    {
        public TimeSpan CalculateLeadTime(ItemManager itemManager, IDocLine docLine)
        {
            return GEtInternalBasedOnWhs(itemManager.Manager, docLine);
        }

        public TimeSpan CalculateLeadTime(IPathItem path, IDocLine docLine)
        {
            return GEtInternalBasedOnWhs(path.Manager, docLine);
        }

        private TimeSpan GEtInternalBasedOnWhs(MRPManager manager, IDocLine line)
        {
            // The match is case-sensitive, and the first warehouse wins if codes repeat.
            var w = manager.WhsManager.Warehouses.FirstOrDefault(p => p.WhsCode.Equals(line.WhsCode, StringComparison.InvariantCulture));
            // An unknown warehouse code adds no internal lead time.
            if (w == null)
                return TimeSpan.Zero;
            return w.InternalLeadTime;
        }
    }
}
