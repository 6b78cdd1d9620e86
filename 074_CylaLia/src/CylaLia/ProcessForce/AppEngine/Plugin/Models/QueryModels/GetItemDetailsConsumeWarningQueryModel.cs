namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    /// <summary>
    /// Holds one item code string as its only settable parameter.
    /// </summary>
    public class GetItemDetailsConsumeWarningQueryModel
    {
        public string ItemCode { get; set; }
    }
}
