/*
 * Batch queue order. EnumType pairs FIFO, FEFO and FMFO with the codes F, E and M.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new[] { 1, 2, 3 }, new[] { "F", "E", "M" }, 1)]
    public enum BatchQueueType
    {
        FIFO    = 1,
        FEFO    = 2,
        FMFO    = 3
    }
}
