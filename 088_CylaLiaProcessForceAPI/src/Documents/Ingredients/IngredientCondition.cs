/*
 * Conditions 1 to 3 for IItemIngredientDataIngredients.U_Condition; 0 is unnamed.
 */
namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
  public enum IngredientCondition : int
  {
    Equal = 1,
    LessThan = 2,
    GreaterThan = 3
  }
}
