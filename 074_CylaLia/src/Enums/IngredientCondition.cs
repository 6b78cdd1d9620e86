/*
 * Three ingredient comparisons, coded 1 to 3.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum IngredientCondition
    {
        Equal = 1,

        LessThan = 2,

        GreaterThan = 3
    }
}
