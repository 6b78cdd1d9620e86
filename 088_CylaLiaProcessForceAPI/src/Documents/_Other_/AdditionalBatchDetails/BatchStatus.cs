/*
 * Batch status enum; its EnumType attribute pairs the values 1, 2 and 3 with the codes R, A and L
 * in order.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails
{

    [EnumType(new[] { 1, 2, 3 }, new[] { "R", "A", "L" }, 1)]
    public enum BatchStatus
    {
        Released = 1, NotAccesible = 2, Locked = 3
    }
}
