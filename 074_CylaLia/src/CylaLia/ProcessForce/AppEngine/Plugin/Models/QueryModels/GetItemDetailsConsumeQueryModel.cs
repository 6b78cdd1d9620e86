namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    /// <summary>
    /// Holds a single item code string with no checks on assignment.
    /// </summary>
    public class GetItemDetailsConsumeQueryModel
    {
        public string ItemCode { get; set; }
    }
}
