/*
 * Pass/fail outcomes coded T, P, F and N, including an undetermined and a not-affecting state.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new int[] { 1, 2, 3, 4 }, new[] { "T", "P", "F", "N" }, 1)]
    public enum PassFailType
    {
        ToBeDeterminate = 1,
        Passed = 2,
        Failed = 3,
        NotAffect = 4
    }
}
