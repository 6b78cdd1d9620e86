/*
 * Approval states for ingredient specifications, with the same names and codes as the
 * classification status.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum IngredientSpecificationStatus
    {
        NotApproved = 1,
        Pending = 2,
        Approved = 3
    }
}
