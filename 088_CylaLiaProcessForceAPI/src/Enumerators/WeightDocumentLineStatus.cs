/*
 * A weight document line is either active or removed, with the codes A and R.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new int[] { 1, 2 }, new[] { "A", "R" }, 1)]
    public enum WeightDocumentLineStatus
    {
        Active = 1,
        Removed = 2
    }
}
