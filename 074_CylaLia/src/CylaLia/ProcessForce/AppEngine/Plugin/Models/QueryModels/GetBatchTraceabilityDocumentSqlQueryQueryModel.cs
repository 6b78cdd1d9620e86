/*
 * Holds an item code and a system number, with SystemNo kept as a string rather than a number.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    public class GetBatchTraceabilityDocumentSqlQueryQueryModel
    {
        public string ItemCode { get; set; }

        public string SystemNo { get; set; }
    }
}
