/*
 * The level a bulk change targets: routing, operation or resource, numbered 1 to 3 as in EnumType.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{
    [EnumType(new int[] { 1, 2, 3 }, new string[] { "RT", "OP", "RS" }, 1)]
    public enum BulkChangeScope
    {
        Routing = 1,
        Operation,
        Resource
    }
}
