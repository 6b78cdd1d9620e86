/*
 * Status values 1 to 3 typing IIngredientSpecifications.U_Status; 0 is unnamed.
 */
namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
  public enum IngredientSpecificationStatus : int
  {
    NotApproved = 1,
    Pending = 2,
    Approved = 3
  }
}
