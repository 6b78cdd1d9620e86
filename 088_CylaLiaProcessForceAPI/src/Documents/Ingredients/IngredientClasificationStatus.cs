/*
 * Certificate status values 1 to 3, typing IItemIngredientDataCertificates.U_Status.
 */
namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
  public enum IngredientClasificationStatus : int
  {
    NotApproved = 1,
    Pending = 2,
    Approved = 3
  }
}
