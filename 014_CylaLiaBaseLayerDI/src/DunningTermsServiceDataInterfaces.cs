/*
 * Selects the data object for DunningTermsService.GetDataInterface, with members numbered 0 to 4
 * implicitly.
 */
namespace CylaLia.BaseLayer.DI {
   public enum DunningTermsServiceDataInterfaces {
   dtsDunningTerm,
   dtsDunningTermLines,
   dtsDunningTermLine,
   dtsDunningTermsParams,
   dtsDunningTermParams,
}
}
