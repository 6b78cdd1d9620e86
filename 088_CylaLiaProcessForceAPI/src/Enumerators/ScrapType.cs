/*
 * Scrap is either technological or useful, coded T and U.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new int[] { 1, 2 }, new[] { "T", "U" }, 1)]
    public enum ScrapType
    {
        Technological = 1,
        Usefull = 2
    }
}
