using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    /// <summary>
    /// Each number in the first array pairs by position with the code in the second, so 3 is stored
    /// as "R"; keep both arrays in the same order.
    /// </summary>
    [EnumType(new int[] {1, 3, 4, 5, 6, 7, 8}, new[] {"N","R","C","F","E","A","S"}, 1)]
    public enum MRPStatus
    {
        // Value 2 is not used, so these numbers cannot be treated as a contiguous range.
        NotRunned = 1,
        Running = 3,
        Completed = 4,
        Failure = 5,
        RecommendationsFailure = 6,
        // The statuses the plug-in's scenario controller sets while recommendations are activated and once saved.
        Activatingrecommendations = 7,
        Recomendationssaved = 8,
    }
}
