namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    /// <summary>
    /// Pairs a resource code with a base code; both are strings and null until assigned.
    /// </summary>
    public class GetTasksToPauseQueryModel
    {
        public string ResourceCode { get; set; }

        public string BaseCode { get; set; }
    }
}
