/*
 * Revision status filter for bulk changes, running from All to Obsolete; EnumType pairs the values
 * 0 to 4 with three-letter codes.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{
    [EnumType(new int[] { 0, 1, 2, 3, 4 }, new string[] { "ALL", "ACT", "BPO", "ENG", "OBS" }, 0)]
    public enum BulkChangeRevisionStatus
    {
        All,
        Active,
        BeingPhrasedOut,
        Engineering,
        Obsolete
    }
}
