/*
 * Inventory level option. EnumType's third argument, 5, is None, which is paired with code NO.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new[] { 1, 2, 3, 4, 5 }, new[] { "RQ", "MN", "MX", "MM", "NO" },5)]
    public enum MRPRecomendationInventoryLevel
    {
        Required = 1, Minimum = 2, Maximum=3, MinMax=4, None=5
    }
}
