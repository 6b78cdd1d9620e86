/*
 * Consumption direction. EnumType pairs backwardForward with B and forwardBackward with F.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new[] { 1, 2 }, new[] { "B", "F" }, 1)]
    public enum MRPConsumtionMethod
    {
        backwardForward = 1, forwardBackward = 2
    }
}
