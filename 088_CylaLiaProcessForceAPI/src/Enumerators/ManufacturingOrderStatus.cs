/*
 * States of a manufacturing order, each with a two-letter code in the attribute.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    /// <summary>
    /// Created is 7 and NotSet is 8, so numeric order is not the order of the states.
    /// </summary>
    [EnumType(new int[] {  1,  2,  3,  4,  5,  6,  7, 8 }, new[] { "NS", "SC", "RL", "ST", "FI", "CL", "CR","NO" }, 1)]
    public enum ManufacturingOrderStatus
    {
        NotScheduled = 1,
        Scheduled = 2,
        Released = 3,
        Started = 4,
        Finished = 5,
        Closed = 6,
        Created = 7,
        NotSet = 8
    }
}
