/*
 * Lifecycle states of a bulk change scenario, numbered 1 to 5 so that they line up with EnumType's
 * value list and its two-letter codes.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{
    [EnumType(new int[] { 1, 2, 3, 4, 5 }, new string[] { "NP", "PR", "PC","ER","EC" }, 1)]
    public enum BulkChangeScenarioStatus
    {
        NotPrepared = 1,
        Preparing,
        Prepared,
        Executing,
        Executed
    }
}
