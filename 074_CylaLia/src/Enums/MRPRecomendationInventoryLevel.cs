/*
 * Inventory level choices for recommendations, coded 1 to 5, with None last.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum MRPRecomendationInventoryLevel
    {
        Required = 1,
        Minimum = 2,
        Maximum = 3,
        MinMax = 4,
        None = 5,
    }
}
