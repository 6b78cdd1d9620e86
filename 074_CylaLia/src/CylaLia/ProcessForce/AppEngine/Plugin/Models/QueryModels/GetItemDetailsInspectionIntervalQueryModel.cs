namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    /// <summary>
    /// Holds a single item code string as its only settable parameter.
    /// </summary>
    public class GetItemDetailsInspectionIntervalQueryModel
    {
        public string ItemCode { get; set; }
    }
}
