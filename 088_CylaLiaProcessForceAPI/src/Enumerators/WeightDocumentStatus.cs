/*
 * Weight document states are started, finished and closed, coded ST, FN and CL.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new int[] { 1, 2, 3 }, new[] { "ST", "FN", "CL" }, 1)]
    public enum WeightDocumentStatus
    {
        Started = 1,
        Finished = 2,
        Closed = 3
    }
}
