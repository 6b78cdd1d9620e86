/*
 * Batch generation status enum. EnumType pairs each value from 1 to 4 with the code at the same
 * position, so IsChangedToStarted goes with T.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails
{

    [EnumType(new[] { 1, 2, 3, 4 }, new[] { "C", "S", "R", "T" }, 1)]
    public enum GeneratingBatchStatus
    {
        IsCreated = 1, IsChangedToScheduled = 2, IsChangedToReleased = 3, IsChangedToStarted = 4
    }
}
