/*
 * Kinds of manufacturing component, paired in order with the two-letter codes IT, CP, SC and PH.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new int[] { 1, 2, 3, 4 }, new[] { "IT", "CP", "SC", "PH" }, 1)]
    public enum ManufacturingComponentType
    {
        Item = 1,
        Cooproduct = 2,
        Scrap = 3,
        Phantom = 4
    }
}
