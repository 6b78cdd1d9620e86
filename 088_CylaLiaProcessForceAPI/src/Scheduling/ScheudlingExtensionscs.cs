/*
 * Reports whether a routing operation has any child resource with a non-empty code whose type is
 * machine or subcontractor.
 */
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using System.Linq;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Scheduling
{
    [Log]
    public static class ScheudlingExtensionscs
    {
        public static bool HasMachineOrSubcontractor(this IManufacturingOrderRoutingOperations oper)
        {
            // The argument must be a ManufacturingOrderRoutingOperations instance, or the as cast
            // gives null and this line throws; an operation with no child resources gives false.
            return (oper as ManufacturingOrderRoutingOperations).ChildResources.Any(p => !string.IsNullOrEmpty(p.U_RscCode) && (p.U_RscType == ResourceType.Machine || p.U_RscType == ResourceType.Subcontractor));
        }
    }
}
