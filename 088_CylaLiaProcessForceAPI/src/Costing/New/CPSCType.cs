/*
 * Tells coproduct (0) apart from scrap (1) entries, as ICpScrCostEntry.DataType does.
 */
namespace CylaLia.ProcessForce.API.Costing.New
{
  public enum CPSCType
  {
    Coproduct,
    Scrap
  }
}
