/*
 * Approval states for ingredient classification, coded 1 to 3.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum IngredientClasificationStatus
    {
        NotApproved = 1,
        Pending = 2,
        Approved = 3
    }
}
