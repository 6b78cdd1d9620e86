/*
 * An item is tracked by batch, by serial, or neither, with the codes N, B and S.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new int[] { 1, 2, 3 }, new[] { "N","B","S" }, 1)]
    public enum ManagedByType
    {
        None = 1,
        Batch = 2,
        Serial = 3
    }
}
