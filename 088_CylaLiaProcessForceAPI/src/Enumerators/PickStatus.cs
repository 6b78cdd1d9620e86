/*
 * Open, started or closed pick state, coded O, S and C.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new int[] { 1, 2, 3 }, new[] { "O", "S", "C" }, 1)]
    public enum PickStatus
    {
        Open = 1,
        Started = 2,
        Closed = 3
    }
}
