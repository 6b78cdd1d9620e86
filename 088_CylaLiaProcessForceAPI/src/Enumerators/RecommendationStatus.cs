/*
 * Four recommendation states, Draft, Active, Closed and Archive, coded D, A, C and R.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new int[] { 1, 2, 3, 4 }, new[] { "D", "A", "C", "R" }, 1)]
    public enum RecommendationStatus
    {
        Draft = 1,
        Active = 2,
        Closed = 3,
        Archive = 4
    }
}
