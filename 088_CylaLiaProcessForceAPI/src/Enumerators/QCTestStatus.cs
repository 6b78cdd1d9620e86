/*
 * Result of a QC test, either undetermined, passed or failed, coded TD, PS and FL.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new int[] { 1, 2, 3 }, new[] { "TD", "PS", "FL" }, 1)]
    public enum QCTestStatus
    {
        ToBeDeterminate = 1,
        Passed = 2,
        Failed = 3
    }
}
