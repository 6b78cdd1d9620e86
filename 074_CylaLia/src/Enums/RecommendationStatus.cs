/*
 * Recommendation states coded 1 to 4, from Draft to Archive.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum RecommendationStatus
    {
        Draft = 1,

        Active = 2,

        Closed = 3,

        Archive = 4
    }
}
