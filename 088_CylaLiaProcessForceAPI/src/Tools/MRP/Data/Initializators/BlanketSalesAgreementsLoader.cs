/*
 * Declares a class whose only member returns a fixed document type string.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators
{
    public class BlanketSalesAgreementsLoader
    {
        public string DocType => "BlanketSalesAgreements";
    }
}
