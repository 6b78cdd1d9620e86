namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    /// <summary>
    /// Holds a single item code string, which is null until it is set.
    /// </summary>
    public class GetItemDetailsSAPBatchStatusQueryModel
    {
        public string ItemCode { get; set; }
    }
}
