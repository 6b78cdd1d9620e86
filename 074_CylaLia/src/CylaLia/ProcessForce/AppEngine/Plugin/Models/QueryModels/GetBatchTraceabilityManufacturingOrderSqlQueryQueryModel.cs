/*
 * Groups an item code and a batch with integer DocType and DocNo values, and unset integers stay
 * zero.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    public class GetBatchTraceabilityManufacturingOrderSqlQueryQueryModel
    {
        public string ItemCode { get; set; }

        public string Batch { get; set; }

        public int DocType { get; set; }

        public int DocNo { get; set; }
    }
}
