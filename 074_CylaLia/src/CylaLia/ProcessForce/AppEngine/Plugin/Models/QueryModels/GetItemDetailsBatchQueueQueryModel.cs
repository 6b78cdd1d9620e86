/*
 * Holds one item code string as its only settable parameter.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    public class GetItemDetailsBatchQueueQueryModel
    {
        public string ItemCode { get; set; }
    }
}
