namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    /// <summary>
    /// Holds one item code string, which is null until a caller assigns it.
    /// </summary>
    public class GetItemDetailsBatchTemplateQueryModel
    {
        public string ItemCode { get; set; }
    }
}
