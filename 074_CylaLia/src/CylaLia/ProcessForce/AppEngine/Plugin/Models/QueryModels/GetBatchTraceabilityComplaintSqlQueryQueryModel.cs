/*
 * Groups an item code, a batch, an integer document number and a transaction type string into one
 * settable parameter object.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    public class GetBatchTraceabilityComplaintSqlQueryQueryModel
    {
        public string ItemCode { get; set; }

        public string Batch { get; set; }

        public int DocNo { get; set; }

        public string TransType { get; set; }
    }
}
