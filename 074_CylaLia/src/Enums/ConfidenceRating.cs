/*
 * Three confidence ratings, coded 1 to 3.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum ConfidenceRating
    {
        Valid = 1,
        Invalid = 2,
        Discontinuity = 3,
    }
}
