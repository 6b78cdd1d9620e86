/*
 * Holds string codes that distinguish forecast documents from sales order documents.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Utils
{
    internal class DocumentTypes
    {
        public const string Forecast = "198";
        public const string SalesOrder = "17";
    }
}
