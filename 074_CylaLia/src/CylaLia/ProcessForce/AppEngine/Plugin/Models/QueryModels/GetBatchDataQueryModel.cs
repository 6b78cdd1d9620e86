/*
 * Pairs an item code string with an integer document entry that is zero until set.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    public class GetBatchDataQueryModel
    {
        public string ItemCode { get; set; }

        public int DocEntry { get; set; }
    }
}
